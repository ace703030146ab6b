/*
 * Builds a size-by-size grid of button prefabs, scatters mines over it and runs a countdown shown
 * with OnGUI. Each cell's Click component stores its grid position and its mine_num, which is -1
 * for a mine and otherwise the count of adjacent mines. Start must call BtnSet before MineSet,
 * since MineSet reads the created cells. The remaining public methods open the eight neighbours of
 * a cell, report a win through End, and copy the flag total into MineCount.flag_count.
 */
using UnityEngine;

public class BtnSpawn : MonoBehaviour
{
	public static bool paused;

	public GameObject Button_prefab;//マスの基盤Prefab.
	public GameObject[,] btn;//マスをサイズ（縦横ともに）にて作成.
	public static int size = 10;//ゲームスタート時にマスの数をset.
	public static int mine = 10;//ゲームスタート時に爆弾の数をsize * size / 10でset.
	private float startTime = 120f;
	private float timer;

	void Start ()
	{
		//set in order
		BtnSet(size);
		MineSet(size, mine);

		//zikantuiki
		timer = startTime;
		// While the static paused flag is true, Update does no countdown.
		paused = true;
	}

	void Update()
	{
		if (paused) return;
		timer -= Time.deltaTime;

		if (timer <= 0)
		{
			timer = 0;
			GameObject.Find("End").GetComponent<End>().TimeOver();
		}
	}
	//set btn Field
	void BtnSet(int size)
	{
		btn = new GameObject[size, size];	//creainze btn pattern.

		for (int i = 0; i < size; i++) {		//Horizonal rows of Btn

			int k = size;

			for (int j = 0; j < size; j++) {    //Vertical rows of Btn

				// k starts at size and falls each step, so j = 0 is the top row; with size 10,
				// cell (0,0) sits at (-4.5, 4.5).
				btn [i, j] = (GameObject)Instantiate (Button_prefab, new Vector3 (i - size / 2 + 0.5f, k - size / 2 - 0.5f, -1), Quaternion.identity);
				btn [i, j].GetComponentInChildren<Click> ().btn_x = i;
			   btn [i, j].GetComponentInChildren<Click> ().btn_y = j;

				k--;

			}

		}

	}
	//set Mine Field
	void MineSet(int size, int mine)
	{
		int rand_x, rand_y;

		// i advances only on a new mine, so repeat draws retry; mine must not exceed size * size.
		for (int i=0; i<mine; ) {
			rand_x = Random.Range (0, size);
			rand_y = Random.Range (0, size);

			if (btn [rand_x, rand_y].GetComponentInChildren<Click> ().mine_num != -1) { 
				//空マスを引いたとき爆弾を設置する処理.
				btn[rand_x, rand_y].GetComponentInChildren<Click>().mine_num = -1;
				NumSet(size, rand_x, rand_y);//Num Management.
				i++;//exit or not.
			}
		}
	}

	void NumSet(int size, int x, int y)
	{
		for (int i=x-1; i<=x+1; i++) {
			for (int j=y-1; j<=y+1; j++) {
				if (i == x && j == y) {
					continue;		//爆弾の生成場所のnum値
				}
				// Existing mines are skipped so their -1 marker is kept.
				if(i>=0 && j>=0 && i<size && j<size && btn[i,j].GetComponentInChildren<Click>().mine_num!=-1){

					btn [i, j].GetComponentInChildren<Click>().mine_num++;
				}
			}
		}
	}

	public void GrithOpen(int x, int y)
	{
		for (int i=x-1; i<=x+1; i++) {
			for (int j=y-1; j<=y+1; j++) {
				if (i == x && j == y) {
					continue;            //中央のマスを避ける
				}
				if(i>=0 && j>=0 && i<size && j<size){
					btn [i, j].GetComponentInChildren<Click>().flag = false;
					btn[i,j].GetComponentInChildren<Click>().Open();
					FlagCount();
				}

			}
		}
	}

	public void ClearJudge(){
		int notopen=0;
		for (int i = 0; i < size; i++) {
			for (int j = 0; j < size; j++) {
				// Counts non-mine cells still closed or flagged; zero such cells means a win.
				if ((!btn [i, j].GetComponentInChildren<Click>().open_flag || btn [i, j].GetComponentInChildren<Click>().flag)
					&&btn[i,j].GetComponentInChildren<Click>().mine_num!=-1) {

						notopen++;
				}
			}
		}
		if (notopen == 0) {
			GameObject.Find("End").GetComponent<End>().GameClear();
		}

	}

	public void FlagCount()
	{
		int count=0;
		for (int i = 0; i < size; i++) {
			for (int j = 0; j < size; j++) {
				if (btn [i, j].GetComponentInChildren<Click> ().flag ) {
					count++;
				}
			}
		}
		MineCount.flag_count = count;
	}

	void OnGUI()
	{
		GUILayout.BeginArea(new Rect(0, 200, 100, 50));
		// Timer 75.3 shows as 01:15:30.
		GUILayout.Box(string.Format("{0:00}:{1:00}:{2:00}", Mathf.Floor(timer / 60), Mathf.Floor(timer % 60), timer % 1 * 100), GUILayout.Width(100));
		GUILayout.EndArea();
	}
	}
