using UnityEngine;

public class PlayOnlyOnce : MonoBehaviour {
		int Usable;
		float elapsedTime;
		// Use this for initialization
		void Start () {
				Usable = 1;
		}
		
		// Update is called once per frame
		void Update () {

			elapsedTime += Time.deltaTime;
			// Plays once, on the first left-button hold after ten seconds.
			if(Input.GetMouseButton(0) && Usable == 1)
			{
				if(elapsedTime > 10.0f){
								audio.Play();
								Usable++;
				}
			}
		
		}
}
