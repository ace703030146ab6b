/*
 * Ends the round in one of three ways and shares that state through the static end_flag and
 * BtnSpawn.paused, which other scripts read. Once end_flag is set, OnGUI draws a Return Title
 * button on every GUI pass, and pressing it loads the Title scene.
 */
using UnityEngine;

public class End : MonoBehaviour {

		public static bool end_flag;
		public AudioClip clear_audio; // clear audio setting
		public AudioClip time_audio; // TimeOver audio setting

		// Use this for initialization
		void Start () 
		{
				gameObject.guiText.enabled = false;
				// Static fields survive scene loads, so each new Game scene must clear the flag
				// here, or input would stay blocked.
				end_flag = false;
		}
	
		// Update is called once per frame
		void Update () 
		{	
		}

		public void GameOver()
		{
		guiText.text = "GameOver";
		guiText.enabled = true;
		end_flag = true;
		BtnSpawn.paused = true;
		}

		public void GameClear()
		{
				guiText.text = "GameClear";
				gameObject.audio.clip = clear_audio; // GameClear audio set
				gameObject.audio.Play ();
				guiText.enabled = true;
				end_flag = true;
				BtnSpawn.paused = true;
				// MineCount shows its mine value minus flag_count, so it reads zero when both
				// equal BtnSpawn.mine.
				MineCount.flag_count = BtnSpawn.mine; // flag set
		}

		public void TimeOver()
		{
				guiText.text = "TimeOver";
				gameObject.audio.clip = time_audio; // TimeOver audio set
				gameObject.audio.Play ();
				guiText.enabled = true;
				end_flag = true;
				BtnSpawn.paused = true;
		}

		void OnGUI ()
		{
				if (end_flag == true)
				{
						GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height));
						GUILayout.FlexibleSpace ();
						GUILayout.BeginVertical ();
						GUILayout.FlexibleSpace ();
						GUILayout.FlexibleSpace ();
						GUILayout.EndVertical ();
						
						GUILayout.BeginHorizontal ();
						GUILayout.FlexibleSpace ();
						if (GUILayout.Button ("Return Title")) 
						{
								Application.LoadLevel ("Title");
						}
						GUILayout.FlexibleSpace ();
						GUILayout.EndHorizontal ();
						GUILayout.FlexibleSpace ();
						GUILayout.EndArea ();
				}
		}
}
