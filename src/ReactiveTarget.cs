/*
 * Reacts to a ray hit reported through handleRayHit. After a distance-based delay it fires the
 * Animator trigger "anima" and plays hitClip on an AudioSource, adding one if absent. Once the
 * clip's length has passed, it destroys that source if it is no longer playing.
 */
using UnityEngine;

public class ReactiveTarget : MonoBehaviour {


		private Animator animator;
		public AudioClip hitClip;
		public float projectileSpeed = 0.00001f;
		private float delta = 0.01f;
		// Use this for initialization
		void Start () {
			animator = GetComponent<Animator> ();
		   
		}

		public void  handleRayHit(GameObject player, RaycastHit hit) {

			Vector3 playerPos = player.transform.position;
			Vector3 hitPos = hit.point;
			float dist = Vector3.Distance(playerPos,hitPos);

			// Distance over speed, scaled by 1/1000. Results under delta become zero, and no new
			// reaction is scheduled while a clip is playing.
			float time = (dist / projectileSpeed) / 1000.0f;
			if(time < delta)
			{
				time = 0;
			}
			if(audio == null)
			{
				Invoke("handleAudioAndVisual",time);
			}
			else if(!audio.isPlaying) 
			{
				Invoke("handleAudioAndVisual",time);
			}
	}
	
	private void handleAudioAndVisual()
	{
		animator.SetTrigger("anima");
		if(audio == null)
		{
			gameObject.AddComponent<AudioSource>();		
		}
		audio.clip = hitClip;
		audio.Play();
		Invoke ("removeAudioSource",hitClip.length);
	}
	
	private void removeAudioSource()
	{
		if(!audio.isPlaying)
		{
			Destroy(audio);
		}
	}
}
