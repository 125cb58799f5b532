using UnityEngine;

public class StagePassHomeButtonScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		
		// Closes both windows and passes no flag, so the stage panel does not reopen.
		MainView.GetInstance().HideStageView();
		MainView.GetInstance().HideStagePassView();
	}
}
