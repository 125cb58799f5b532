/*
 * Controls one stage node on the map. Start reads the stage number from the object's name and
 * picks the background sprite from lock state, boss flag and stars. UpdateStatus repeats that with
 * fresh data when MapPanel refreshes the node. Clicks open the stage window for unlocked stages
 * only. Nodes past the highest stage fade by STAGE_ALPHA_STEP per stage.
 */
using UnityEngine;

public class StageClickScript : MonoBehaviour {
	int _stage = 1;
	UISprite _sprite;
	UILabel _label;
	bool _locked = true;
	int _stars;
	
	float STAGE_ALPHA_STEP = 0.05f;
	
	UISprite bossIcon;

	// Use this for initialization
	void Start () {
		string t = gameObject.name;
		// Skips the five-character prefix, so a node named Stage12 becomes stage 12.
		_stage = int.Parse(t.Substring(5));
		
		_label = transform.Find("stageLabel").GetComponent(typeof(UILabel)) as UILabel;
		
		_sprite = transform.Find("stageBg").GetComponent(typeof(UISprite)) as UISprite;
		_label.effectStyle = UILabel.Effect.None;
		_label.text = _stage.ToString();
				
		_locked = StageManager.StageLocked(_stage);
		if(_locked) {
			if(StageData.GetInstance().IsBosstage(_stage)) {
				_sprite.spriteName = "StageOffBoss";	
			} else {
				_sprite.spriteName = "StageOff";
			}
			
			_label.alpha = 0;
		} else {
			// An unlocked stage with a star count other than 1 to 3 keeps the sprite the node
			// already had here, whereas UpdateStatus sets StageOn first.
			_stars = StageManager.StageStars(_stage);
			if(_stars==1){
				if(StageData.GetInstance().IsBosstage(_stage)) {
					_sprite.spriteName = "StageStar1Boss";	
				} else {
					_sprite.spriteName = "StageStar1";
				}
			}else if(_stars==2){
				if(StageData.GetInstance().IsBosstage(_stage)) {
					_sprite.spriteName = "StageStar2Boss";	
				} else {
					_sprite.spriteName = "StageStar2";
				}
			}else if(_stars==3){
				if(StageData.GetInstance().IsBosstage(_stage)) {
					_sprite.spriteName = "StageStar3Boss";	
				} else {
					_sprite.spriteName = "StageStar3";
				}
			}	
		}
		
		
		int stageToHigh = _stage - StageManager.HighestStage;
		// With HighestStage 10, stage 14 gets 0.8 and stage 30 gets 0, while stages at or below
		// the highest get 1 or more.
		_sprite.alpha = 1f - stageToHigh * STAGE_ALPHA_STEP;
		_label.alpha = _locked ? 0f : 1f - stageToHigh * STAGE_ALPHA_STEP;
		
		_sprite.MarkAsChanged();
	}
	
	public void UpdateStatus() {
		bool locked = StageManager.StageLocked(_stage);
		int stars = StageManager.StageStars(_stage);
		// State is read first, but the update stops when the node is inactive or Start has not yet
		// set _sprite; Start reads fresh state itself when it runs.
		if(!gameObject.active) {
			return;
		}
		if(_sprite==null) {
			return;
		}
		
		_locked = locked;
		_stars = stars;
		
		if(_locked) {
			if(StageData.GetInstance().IsBosstage(_stage)) {
				_sprite.spriteName = "StageOffBoss";	
			} else {
				_sprite.spriteName = "StageOff";
			}
			
			_label.alpha = 0;
		} else {
			if(StageData.GetInstance().IsBosstage(_stage)) {
				_sprite.spriteName = "StageOnBoss";	
			} else {
				_sprite.spriteName = "StageOn";
			}
			_label.alpha = 1;
			
			if(_stars==1){
				if(StageData.GetInstance().IsBosstage(_stage)) {
					_sprite.spriteName = "StageStar1Boss";	
				} else {
					_sprite.spriteName = "StageStar1";
				}
			}else if(_stars==2){
				if(StageData.GetInstance().IsBosstage(_stage)) {
					_sprite.spriteName = "StageStar2Boss";	
				} else {
					_sprite.spriteName = "StageStar2";
				}
			}else if(_stars==3){
				if(StageData.GetInstance().IsBosstage(_stage)) {
					_sprite.spriteName = "StageStar3Boss";	
				} else {
					_sprite.spriteName = "StageStar3";
				}
			}	
		}
		
		int stageToHigh = _stage - StageManager.HighestStage;
		_sprite.alpha = 1f - stageToHigh * STAGE_ALPHA_STEP;
		_label.alpha = _locked ? 0f : 1f - stageToHigh * STAGE_ALPHA_STEP;
		
		_sprite.MarkAsChanged();
	}
	
	
	
	void OnClick() {
		if(_locked) {
			return;
		}
		
		// Clicks are ignored while UIManager is tweening to the next stage.
		if(UIManager.GetInstance().TweenToNextStageFlag){
			return;
		}
		
		MusicManager.GetInstance().PlayButtonClickSound();
		
		// Stage is set first because ReInitStageData is passed that value, and the stage window
		// opens only after the panels are updated.
		UserManager.GetInstance().Stage = _stage;
		StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);
		StageDescPanel.GetInstance().PanelPreload();
		StageTargetObj.GetInstance().UpdateTarget();
		
		MainView.GetInstance().ShowStageView();
	}
	
	void OnPress(bool pressed) {
		if(_locked) {
			return;
		}
		
		if(pressed) {
			// Greys the node while it is held; release restores white and refreshes map visibility
			// before the status refresh below.
			_sprite.color = new Color(0.4f,0.4f,0.4f, 1.0f);
		} else {
			_sprite.color = new Color(1f,1f,1f, 1.0f);
			
			MapPanel.GetInstance().UpdateStageVisibility();
		}
		
		UpdateStatus();
	}
}
