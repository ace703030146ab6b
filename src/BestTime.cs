using UnityEngine;

public class BestTime : MonoBehaviour {
	/// <summary>
	/// Set to zero by Initialize.
	/// </summary>
	int besttime;

	void Initialize(){
		besttime = 0;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
