using UnityEngine;

public class Map : MonoBehaviour {

		public static int x;
		public static int y;

		// Use this for initialization
		void Start () 
		{
				x = 0;
				y = 0;
		}
	
		// Update is called once per frame
		void Update () 
		{
				guiText.text = "(x :" + x.ToString () + " y :" + y.ToString () + ")";
		}

}
