using UnityEngine;

public class CloseSettingButton : MonoBehaviour {
	
	private UISprite _targetSprite;
	
	// Use this for initialization
	void Start () {
		_targetSprite =  ((UISprite)(GetComponent(typeof(UISprite))));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnClick(){
		MusicManager.GetInstance().PlayButtonClickSound();
		
		// Closing is done by the message window, which owns the setting window.
		MessageWindow.GetInstance().CloseSettingWindow();
 	   
	}
}
