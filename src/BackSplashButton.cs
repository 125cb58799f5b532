using UnityEngine;

public class BackSplashButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnClick(){
		MusicManager.GetInstance().PlayButtonClickSound();
		
		// Buttons are hidden before switching views so they don't stay over the start view.
		SettingButton.GetInstance().HideButtons();
		UIManager.GetInstance().ShowView(ViewEnum.StartView);
	}
}
