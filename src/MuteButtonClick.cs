/*
 * Toggles background music when _forMusic is set, otherwise sound effects. Start shows the sprite
 * that matches SettingManager, and OnClick flips the setting, the sprite and the volume together.
 */
using UnityEngine;

public class MuteButtonClick : MonoBehaviour {
	public bool _forMusic;
	
	UISprite _sprite;
	
	// Use this for initialization
	void Start () {
		_sprite = transform.GetComponent(typeof(UISprite)) as UISprite;
		if(_forMusic) {
			if(SettingManager.GetInstance().IsBGMEnable()) {
				_sprite.spriteName = "MapMuteBGMOn";
			} else {
				_sprite.spriteName = "MapMuteBGMOff";
			}
		} else {
			if(SettingManager.GetInstance().IsSEEnable()) {
				_sprite.spriteName = "MapMuteSEOn";
			} else {
				_sprite.spriteName = "MapMuteSEOff";
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		
		if(_forMusic) {
			// The current sprite name serves as the on/off state, so it has to stay in step with
			// the setting Start read.
			if(_sprite.spriteName.Equals("MapMuteBGMOn")) {
				SettingManager.GetInstance().SetBGMEnable(false);
				_sprite.spriteName = "MapMuteBGMOff";
				// Off sets the volume to 0, and on sets it back to 60.
				MusicManager.SetBGMVolume(0);
			} else {
				SettingManager.GetInstance().SetBGMEnable(true);
				_sprite.spriteName = "MapMuteBGMOn";
				MusicManager.SetBGMVolume(60);
			}
		} else {
			if(_sprite.spriteName.Equals("MapMuteSEOn")) {
				SettingManager.GetInstance().SetSEEnable(false);
				_sprite.spriteName = "MapMuteSEOff";
				MusicManager.SetSoundVolume(0);
			} else {
				SettingManager.GetInstance().SetSEEnable(true);
				_sprite.spriteName = "MapMuteSEOn";
				MusicManager.SetSoundVolume(60);
			}
		}
	}
	
	void OnPress(bool pressed) {
		
	}
}
