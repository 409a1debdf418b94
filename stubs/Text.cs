// Stand-in for the Unity engine's UI Text: printed when turned on, with its text, or off.
namespace UnityEngine.UI;

public class Text : Behaviour {
	public string text;
	public override bool enabled { get => base.enabled; set { base.enabled = value; Engine.Show($"{gameObject.name} {(value ? "on: " + text : "off")}"); } }
}
