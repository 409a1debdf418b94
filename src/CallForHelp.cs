/*
 * Plays helpVoicePhrase a single time, when the left mouse button is held after TotalForHelp
 * seconds of frame time have accumulated.
 */
using UnityEngine;

public class CallForHelp : MonoBehaviour {
	private float elapsedTime;
	public float TotalForHelp;
	public AudioClip helpVoicePhrase;
	bool alreadyPlayed; 
		// Use this for initialization
		void Start () {
				
		}
		
		// Update is called once per frame
		void Update () {
			elapsedTime += Time.deltaTime;
						if(elapsedTime >= TotalForHelp)
						{
							if(Input.GetMouseButton(0)  && !alreadyPlayed)
			   				 {
								Debug.Log("elapsed > totalForHelp");
								if  (audio != null)
								{
									Debug.Log("Set helpVoicePhrase clip");
									audio.clip = helpVoicePhrase;
									audio.Play();
									// Set only after playback starts, so a frame without an
									// AudioSource does not use up the phrase.
									alreadyPlayed = true;
								}

							}
						}
		}
	  
}
