// The start: builds each level as its scene would hold it, and runs frames from commands typed one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	static CharacterController player;

	public static void Main(string[] args) {
		// Must be set before Load, since Load calls buildLevel to fill the scene.
		Engine.buildLevel = Build;
		// With no argument level 0 is built; an argument that is not a whole number makes
		// int.Parse throw before any frame runs.
		Engine.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		Play(Console.In);
	}

	static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

	static void Build(int level) {
		var body = new GameObject("Player");
		player = body.AddComponent<CharacterController>();
		body.AddComponent<AudioSource>();
		body.AddComponent<Spawn_Point>().Spawn_Coordinates = new Vector3(0, 1, 0);
		var gun = body.AddComponent<SoundGunScript>();
		gun.firstShotVoiceOver = Clip("firstShotVoiceOver", 3);
		gun.TimeUntilNext = 2;
		body.AddComponent<HideNativeCursor>();

		var intro = new GameObject("Intro");
		intro.AddComponent<AudioSource>().clip = Clip("intro", 5);
		intro.AddComponent<PlayOnlyOnce>();

		var help = new GameObject("Help");
		help.AddComponent<AudioSource>();
		var callForHelp = help.AddComponent<CallForHelp>();
		callForHelp.TotalForHelp = 30;
		callForHelp.helpVoicePhrase = Clip("helpVoicePhrase", 3);

		// Two targets at x 0 and x 3, both 10 units ahead at z 10, each with a collider of radius
		// 1 so rays can hit them.
		for (int i = 0; i < 2; i++) {
			var target = new GameObject("Target" + i);
			target.transform.position = new Vector3(3 * i, 1, 10);
			target.AddComponent<Collider>().radius = 1;
			target.AddComponent<Animator>();
			var reactive = target.AddComponent<ReactiveTarget>();
			reactive.hitClip = Clip("hitClip", 1);
			reactive.projectileSpeed = 0.01f;
		}

		var end = new GameObject("LevelEnd");
		var trigger = end.AddComponent<Collider>();
		trigger.radius = 1;
		trigger.isTrigger = true;
		var levelEnd = end.AddComponent<LevelEndPosition>();
		levelEnd.Spawn_Coordinates = new Vector3(0, 1, 20);
		// Only level 1 is marked as the last level.
		levelEnd.lastLevel = level == 1;
		levelEnd.characterController = player;
		levelEnd.text = new GameObject("TimeText").AddComponent<Text>();
		levelEnd.lastLevelGUITExt = new GameObject("LastLevelText").AddComponent<Text>();
	}

	public static void Play(TextReader input) {
		for (string line; (line = input.ReadLine()) != null; ) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Each word after the command becomes a number, and a word that does not parse becomes
			// NaN.
			var n = words.Skip(1).Select(w => float.TryParse(w, CultureInfo.InvariantCulture, out var f) ? f : float.NaN).ToArray();
			// The key joins the command name and its number count, so "walk 9 1 0" gives "walk3";
			// any NaN, or a wrong count, falls through to the help line.
			switch (n.Any(float.IsNaN) ? "" : words.FirstOrDefault() + n.Length) {
				case "wait1": Frames(n[0], false); break;
				case "hold1": Frames(n[0], true); break;
				case "walk3":
					// Walking sets the position directly, with no path between, and is refused
					// while the controller is disabled.
					if (player.enabled) player.transform.position = new Vector3(n[0], n[1], n[2]);
					else Engine.Show("The player can't move: its CharacterController is off.");
					break;
				default: Console.WriteLine("Commands: wait S | hold S (left button) | walk X Y Z"); break;
			}
		}
	}

	// A hold has at least one frame, and presses the button in its first.
	static void Frames(float seconds, bool held) {
		// Frames are a fixed 0.02 s, so "wait 5" runs 250 frames and "hold 0" runs one frame with
		// the button both held and pressed.
		for (int i = 0; i < Math.Max(held ? 1 : 0, Math.Round(seconds / 0.02)); i++) Engine.Frame(0.02f, held, held && i == 0);
	}
}
