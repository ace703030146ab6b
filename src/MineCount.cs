using UnityEngine;

public class MineCount : MonoBehaviour {

		public int mine;//mine setting
		public static int flag_count;// Flag setting

		// Use this for initialization
		void Start () {
				mine = BtnSpawn.mine;
				flag_count = 0;

		}
	
		// Update is called once per frame
		void Update () {
		// MineCount is displayed
				guiText.text = "Mine : " + (mine - flag_count).ToString (); 
		}
}
