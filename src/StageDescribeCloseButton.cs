using UnityEngine;

/// <summary>
/// Closes the stage panel on tap.
/// </summary>
public class StageDescribeCloseButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		
		MainView.GetInstance().HideStageView();
	}
}
