using UnityEngine;

public class GameCenterButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// All leaderboard handling is left to GameCenterConnection.
		GameCenterConnection.GetInstance().ShowLeaderboard();
	}
}
