using UnityEngine;

public class Spawn_Point : MonoBehaviour {
		public Vector3 Spawn_Coordinates;

	// Use this for initialization
	void Start () {
		// Set once at start; overrides the scene placement.
		transform.position = Spawn_Coordinates;
	}

	
	
	// Update is called once per frame
	void Update () {
		
	}
}
