/*
 * Handles one cell of the mine field: hovering highlights it and reports its grid position to Map,
 * a left click opens it, and a right click toggles a flag on it. Opening colors the cell by
 * mine_num, shows the number, asks BtnSpawn.GrithOpen to open neighbors when mine_num is 0, and
 * calls End.GameOver when mine_num is -1. The static End.end_flag stops opening and flagging once
 * the game has ended, and every open or flag change calls BtnSpawn.FlagCount.
 */
using UnityEngine;

public class Click : MonoBehaviour {

		TextMesh cube_text;
		public bool open_flag;
		public GameObject explosion;
		public int mine_num;
		public int btn_x;
		public int btn_y;
		public GameObject wall;
		int open_count;
		public bool flag;
		public Shader diffuse;
		public Shader clear;

		void Start () 
		{
			cube_text = GetComponentInChildren<TextMesh> ();
			cube_text.renderer.enabled = false;// text :false
			open_flag = false;
			wall = GameObject.Find ("Wall");// Wall
			open_count = 0;
			flag = false;
			diffuse = Shader.Find ("Diffuse");
			clear = Shader.Find ("Transparent/Diffuse");
		}

		void Update () 
		{

		}

		void OnMouseOver () 
		{
			// Coordinates are shown one-based, so a cell with btn_x 0 and btn_y 2 is shown as x 1,
			// y 3.
			Map.x = btn_x + 1;
			Map.y = btn_y + 1;

			if (open_flag == false) 
			{
				gameObject.renderer.material.color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
			}
			// Left click
			if (Input.GetMouseButtonDown (0)) 
			{
				// This limit on neighbor opening is reset only by a direct left click on this
				// cell.
				open_count = 0;
				if(open_flag == false && End.end_flag == false)
				{
					Open ();
					// The count rises after Open returns, so during the first click Open still
					// sees 0.
					OpenCount.open_count++;
				
				}

			}
			//Right click
			if (Input.GetMouseButtonDown (1))
			{
				if(open_flag == false && flag == false)
				{
					Flag();
				}
				else if(flag == true)
				{
					Flag();
				}
			}
		}
//Flag setting
		void Flag()
		{
			if (End.end_flag == true) 
			{
				return;
			}

			if (flag == false) 
			{
				// A flagged cell also sets open_flag, so hovering and left clicks ignore it, and
				// only a right click removes the flag.
				open_flag = true;
				flag = true;

				cube_text.text = "!!";
				gameObject.renderer.material.color = new Color (1, 0, 0.5f, 1);

				cube_text.renderer.enabled = true;
				gameObject.renderer.material.shader = diffuse;
				wall.GetComponent<BtnSpawn> ().FlagCount ();
			} 
			else 
			{
				open_flag = false;
				flag = false;

				cube_text.text = mine_num.ToString ();//when nothing mine_num 0
				gameObject.renderer.material.color = new Color (1, 1, 1, 0);
				cube_text.renderer.enabled = false;
				gameObject.renderer.material.shader = clear;
				wall.GetComponent<BtnSpawn> ().FlagCount ();
			}
		}

		void OnMouseExit () 
		{
			if (open_flag == false)
			{
				gameObject.renderer.material.color = new Color (1, 1, 1, 0);
			}
		}
	
		public void Open()
		{
						if (End.end_flag == true) 
						{
								return;
						}

						open_flag = true;
						Vector4 v;
						v = new Vector4 ();

						// A count of 0 means this is the first cell opened in the game, so
						// BtnSpawn.paused is cleared here.
						if (OpenCount.open_count == 0) 
						{
							BtnSpawn.paused = false;
						}

						if (mine_num == 0) // it's nothing when mine_num 0
						{
								v.Set (0, 0, 1, 1);
								// Limits this cell to three GrithOpen calls between left clicks on
								// it.
								if (open_count < 3)
								{
										open_count++;
									wall.GetComponent<BtnSpawn> ().GrithOpen (btn_x, btn_y);
										
								}
						}

						if (mine_num == 1) {
								v.Set (0, 1, 1, 1); 
						}

						if (mine_num == 2) {
								v.Set (0, 0.5f, 1, 1);
						}

						if (mine_num == 3) {
								v.Set (1, 0, 1, 1);
						}

						if (mine_num == 4) { // purple
								v.Set (0.5f, 0, 1, 1);
						}

						if (mine_num == 5) {
								v.Set (0.3f, 0.3f, 0, 1);
						}

						if (mine_num == 6) { // dark red
								v.Set (0.5f, 0, 0, 1);
						}

						if (mine_num == 7) {
								v.Set (0.5f, 0.3f, 0.3f, 1);
						}

						if (mine_num == 8) { // darkish gray
								v.Set (0.5f, 0.5f, 0.5f, 1);
						}

						gameObject.renderer.material.color = v;
						// The number is shown for every value, including 0, and a mine replaces it
						// with * below.
						cube_text.text = mine_num.ToString ();
						cube_text.renderer.enabled = true;



						// This check runs after the shared color and text step, so the red color
						// and * replace them.
						if (mine_num == -1)
			{ // when it's Mine is displayed "*"
								cube_text.text = "*";
								gameObject.renderer.material.color = Color.red;
								GameObject.Find ("End").GetComponent<End> ().GameOver ();
								Instantiate (explosion, transform.position, Quaternion.identity);
						}

						gameObject.renderer.material.shader = diffuse;
						wall.GetComponent<BtnSpawn> ().FlagCount ();
						wall.GetComponent<BtnSpawn> ().ClearJudge ();

				}


}
