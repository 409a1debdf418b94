/*
 * Fires a forward ray on each left click, limited by a shot counter that refills over time and by
 * an intro period during which firing is blocked. A ray that hits an object with ReactiveTarget
 * plays the first-shot voice-over once, if an AudioSource exists, and passes the hit to that
 * target's handleRayHit.
 */
using UnityEngine;

public class SoundGunScript : MonoBehaviour {
		public AudioClip firstShotVoiceOver;
		public float BlockedTime;
		public float TimeUntilNext;
		private bool Blocked;
		private int Shots_Held;
		/// <summary>
		/// Copy of the inspector value of TimeUntilNext, used to reset the countdown after each
		/// refill.
		/// </summary>
		private float Recharge_Time;
		public float IntroWaitTime = 15;
		bool firstShot = true;
		// Use this for initialization
		void Start () {
				Recharge_Time = TimeUntilNext;
		}
		
		// Update is called once per frame
		void Update () {
				// One shot recharges every Recharge_Time seconds; shots start at zero.
				TimeUntilNext -= Time.deltaTime;
				if(TimeUntilNext <= 0)
				{
						Shots_Held ++;
						TimeUntilNext = Recharge_Time;
				}

				// At most two shots are held; an extra refill is discarded.
				if(Shots_Held > 2)
				{
					Shots_Held = 2;
				}

				BlockedTime += Time.deltaTime;
				if(BlockedTime < IntroWaitTime)
				{
						Blocked = true;
				}
				else
				{
						Blocked = false;
				}
				if( Blocked == false && Shots_Held > 0 && Input.GetMouseButtonDown(0))
				{
						Shots_Held--;
						RaycastHit hit;
						Vector3 v = transform.TransformDirection(Vector3.forward);
				
						if (Physics.Raycast(transform.position, v, out hit)){
   
								Debug.DrawRay(transform.position, v);

								handleRayCollision(hit);
						}
				}
		}
	
		private void handleRayCollision(RaycastHit hit)
		{
				GameObject hitGameObj = hit.collider.gameObject;
				ReactiveTarget rt = hitGameObj.GetComponent<ReactiveTarget> ();
				
				if(rt != null)
				{

					if(firstShot && audio!=null)
					{
						Debug.Log("Set the first shot voice over clip");
						audio.clip = firstShotVoiceOver;
						audio.Play();
						firstShot = false;
					}
					rt.handleRayHit(gameObject,hit);
				}
		}
}
