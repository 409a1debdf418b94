/*
 * Ends a level when something enters this object's trigger. Start hides the result text and moves
 * the object to Spawn_Coordinates. The first trigger entry shows the elapsed level time and
 * disables the player's CharacterController. Three seconds later it either loads NextLevelId or,
 * when lastLevel is set, swaps in the last-level message.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class LevelEndPosition : MonoBehaviour {
		
		public int NextLevelId = 1;
		public Vector3 Spawn_Coordinates;
		/*Text associated with the Text object.*/
		public Text text;
		public Text lastLevelGUITExt;
		public CharacterController characterController;
		public bool  lastLevel;
		/// <summary>
		/// Guards OnTriggerEnter so the time is appended to levelEndText and the delayed call is
		/// scheduled only once.
		/// </summary>
		bool firstTimeEntered = true;
		private string levelEndText = "You ended the level in: ";
		private string lastLevelText = "Remember, you can't leave the void.";

	private void OnTriggerEnter(Collider other)
	{
		if(firstTimeEntered)
		{
			firstTimeEntered = false;
			float actualTime = Time.timeSinceLevelLoad;
			TimeSpan t = TimeSpan.FromSeconds( actualTime );
			
			// Hours, minutes and seconds, two digits each; for example, 75.4 seconds gives
			// 00:01:15.
			string answer=string.Format("{0:D2}:{1:D2}:{2:D2}", 
			                            t.Hours, 
			                            t.Minutes, 
			                            t.Seconds);

			levelEndText += answer;
			
			
			
			text.text = levelEndText;
			
			//Turn the text on.
			text.enabled = true;
			
			characterController.enabled = false;		

			if(!lastLevel)
			{
				Invoke("changeLevel",3);
			}
			else{
				Invoke("handleLastLevel",3);
			}

		}
		
	}
	private void changeLevel()
	{
		Application.LoadLevel(NextLevelId);
		
	}

	private void handleLastLevel()
	{
		Debug.Log("last level ");
		lastLevelGUITExt.text = lastLevelText; 
		//Turn the text on.
		lastLevelGUITExt.enabled = true;
		text.enabled = false;
	}

	void Start () {
		text.enabled = false;
		if(lastLevel && lastLevelGUITExt != null)
		{
			lastLevelGUITExt.enabled = false;
		}

		transform.position = Spawn_Coordinates;
	}

	
	
	// Update is called once per frame
	void Update () {
		
	}
}
