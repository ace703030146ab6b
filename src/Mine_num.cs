using UnityEngine;

public class Mine_num : MonoBehaviour {

		public static string mine_num;

		// Use this for initialization
		void Start () 
		{
				mine_num = string.Empty;
		}
	
		// Update is called once per frame
		void Update () 
		{
				GetComponent<TextMesh> ().text = mine_num;
		}
}
