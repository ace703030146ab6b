using UnityEngine;

public class OpenCount : MonoBehaviour {

		public static int open_count;

		// Use this for initialization
		void Start () 
		{
				open_count = 0;
		}
	
		// Update is called once per frame
		void Update () 
		{
				guiText.text = "Open : " + open_count.ToString (); // OpenCount is displayed
		}
}
