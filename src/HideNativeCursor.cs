using UnityEngine;

public class HideNativeCursor : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Hidden once at start; nothing here shows the cursor again.
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
