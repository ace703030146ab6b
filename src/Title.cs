/*
 * Draws a full-screen layout with a Game Start button that loads the scene named Game. The layout
 * is rebuilt on every GUI pass.
 */
using UnityEngine;

public class Title : MonoBehaviour {

		// Use this for initialization
		void Start () 
		{
		}
	
		// Update is called once per frame
		void Update () 
		{	
		}

		void OnGUI ()
		{
			GUILayout.BeginArea (new Rect (0, 0, Screen.width, Screen.height));
			GUILayout.FlexibleSpace ();
			GUILayout.BeginVertical ();
			GUILayout.FlexibleSpace ();
			GUILayout.FlexibleSpace ();
			GUILayout.EndVertical ();
			
			GUILayout.BeginHorizontal ();
			GUILayout.FlexibleSpace ();
			// GUILayout.Button returns true only in the pass where the click happens.
			if (GUILayout.Button ("Game Start")) 
			{
				Application.LoadLevel ("Game");
			}
			GUILayout.FlexibleSpace ();
			GUILayout.EndHorizontal ();
			GUILayout.FlexibleSpace ();
			GUILayout.EndArea ();	
		}
}
