using UnityEngine;

public class PlayOnlyOnce : MonoBehaviour {
		int Usable;
		float BTimer;
		// Use this for initialization
		void Start () {
				Usable = 1;
		}
		
		// Update is called once per frame
		void Update () {

			BTimer += Time.deltaTime;
			// Plays once, on the first left-button hold after ten seconds.
			if(Input.GetMouseButton(0) && Usable == 1)
			{
				if(BTimer > 10.0f){
								audio.Play();
								Usable++;
				}
			}
		
		}
}
