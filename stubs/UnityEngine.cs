// Stand-in for the Unity engine (4.6-era API). What a player sees or hears is printed with the level time.
// Transforms don't rotate; a collider is a sphere of its radius around its position.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;
	/// <summary>
	/// Removes the component at once, where Unity destroys at the end of the frame; only a
	/// component can be passed here, while Unity also takes a GameObject.
	/// </summary>
	public static void Destroy(Object component) => ((Component)component).gameObject.components.Remove((Component)component);
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public AudioSource audio => GetComponent<AudioSource>();
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Behaviour : Component {
	public virtual bool enabled { get; set; } = true;
}

public class MonoBehaviour : Behaviour {
	public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.timeSinceLevelLoad + time, this, methodName));
}

public class GameObject : Object {
	internal List<Component> components = new List<Component>();
	public Transform transform = new Transform();
	public GameObject(string name) { this.name = name; Engine.objects.Add(this); }
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
	public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
}

public class Transform {
	public Vector3 position;
	public Vector3 TransformDirection(Vector3 direction) => direction;
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 forward => new Vector3(0, 0, 1);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
	public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
	public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt(Dot(a + b * -1, a + b * -1));
}

public static class Time {
	public static float deltaTime, timeSinceLevelLoad;
}

public static class Input {
	internal static bool held, pressed;
	/// <summary>
	/// Only the left button can be held here; Unity also reports buttons 1 and 2.
	/// </summary>
	public static bool GetMouseButton(int button) => button == 0 && held;
	public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
}

public static class Debug {
	public static void Log(object message) => Engine.Show("" + message);
	/// <summary>
	/// Draws nothing, unlike Unity, which draws the ray in the scene view.
	/// </summary>
	public static void DrawRay(Vector3 start, Vector3 direction) { }
}

public static class Screen {
	public static bool showCursor { get; set { field = value; Engine.Show("cursor " + (value ? "shown" : "hidden")); } } = true;
}

public static class Application {
	public static void LoadLevel(int level) => Engine.levelToLoad = level;
}

public class AudioClip : Object {
	public float length;
}

public class AudioSource : Behaviour {
	public AudioClip clip;
	float playingUntil;
	public bool isPlaying => Time.timeSinceLevelLoad < playingUntil;
	public void Play() { playingUntil = Time.timeSinceLevelLoad + clip.length; Engine.Show($"{gameObject.name} plays {clip.name}"); }
}

public class Animator : Behaviour {
	public void SetTrigger(string name) => Engine.Show($"{gameObject.name} animation {name}");
}

public class Collider : Behaviour {
	public bool isTrigger;
	public float radius = 0.5f;
}

public class CharacterController : Collider { }

public struct RaycastHit {
	public Vector3 point;
	public Collider collider;
}

public static class Physics {
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) {
		hit = default;
		float nearest = float.PositiveInfinity;
		direction = direction * (1 / Vector3.Distance(direction, default));
		foreach (var c in Engine.All<Collider>()) {
			var toCentre = c.transform.position + origin * -1;
			float along = Vector3.Dot(toCentre, direction), offAxis = Vector3.Dot(toCentre, toCentre) - along * along;
			float entry = along - (float)Math.Sqrt(c.radius * c.radius - offAxis);
			if (entry > 0 && entry < nearest) {
				nearest = entry;
				hit = new RaycastHit { point = origin + direction * entry, collider = c };
			}
		}
		return hit.collider != null;
	}
}

// The engine's frame and levels, driven by the start.
public static class Engine {
	public static List<GameObject> objects = new List<GameObject>();
	public static Action<int> buildLevel;
	internal static int levelToLoad = -1;
	internal static List<(float at, MonoBehaviour script, string method)> invokes = new();
	static HashSet<MonoBehaviour> started = new();
	static HashSet<(Collider, Collider)> inside = new();

	public static void Show(string what) => Console.WriteLine($"[{Time.timeSinceLevelLoad:0.00}] {what}");

	internal static List<T> All<T>() where T : Behaviour => objects.SelectMany(o => o.components).OfType<T>().Where(c => c.enabled).ToList();

	public static void Load(int level) {
		Show($"level {level} loads");
		objects.Clear(); invokes.Clear(); started.Clear(); inside.Clear();
		Time.timeSinceLevelLoad = 0;
		buildLevel(level);
	}

	public static void Frame(float step, bool held, bool pressed) {
		Time.timeSinceLevelLoad += Time.deltaTime = step;
		Input.held = held;
		Input.pressed = pressed;
		foreach (var script in All<MonoBehaviour>()) {
			if (started.Add(script)) Send(script, "Start");
			Send(script, "Update");
		}
		var colliders = All<Collider>();
		var now = (from player in colliders from trigger in colliders
			where player is CharacterController && trigger.isTrigger && Vector3.Distance(player.transform.position, trigger.transform.position) < player.radius + trigger.radius
			select (player, trigger)).ToHashSet();
		foreach (var (player, trigger) in now.Except(inside))
			foreach (var script in trigger.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(script, "OnTriggerEnter", player);
		inside = now;
		foreach (var due in invokes.Where(i => i.at <= Time.timeSinceLevelLoad).ToList()) {
			invokes.Remove(due);
			Send(due.script, due.method);
		}
		if (levelToLoad >= 0) Load(levelToLoad);
		levelToLoad = -1;
	}

	// Reaches private methods by name; what a script throws is printed and the frame goes on.
	static void Send(MonoBehaviour script, string method, params object[] args) {
		try { script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args); }
		catch (TargetInvocationException e) { Show($"{script}.{method}: {e.InnerException.Message}"); }
	}
}
