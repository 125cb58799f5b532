/*
 * Starts the selected stage. A click checks lives and the stage mode, then spends a life. A heart
 * sprite then flies from the start object to the shadow object over HEART_FLY_FRAMES frames.
 * StartGameCo then waits 0.2 s, rebuilds stage data and shows the game view.
 */
using UnityEngine;
using System.Collections;

public class PlayGameButton : MonoBehaviour {
	private static PlayGameButton _instance;
	
	public UISprite _lifeHeartBulletSprite;
	public GameObject _lifeHeartStartObj;
	public GameObject _lifeHeartShadowObj;
	Vector3 _lifeHeartOrigPos;
	
	public const int HEART_FLY_FRAMES = 45;
	int heartFlyFrameIndex;
	
	public bool LifeHeartFlying {set{_lifeHeartFlying = value;}}
	bool _lifeHeartFlying = false;
	bool _gameStarting = false;
	
	const float FLY_UP_TWEEN_TIME = 1.1f;
	
	public static PlayGameButton GetInstance() {
		return _instance;
	}
	
	// Use this for initialization
	void Start () {
		_lifeHeartBulletSprite.alpha = 0;
		
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		if(_lifeHeartFlying) {
			if(heartFlyFrameIndex >= HEART_FLY_FRAMES) {
				_lifeHeartFlying = false;
				// Setting _gameStarting before the coroutine's wait stops the next frames from
				// starting it again and keeps OnClick blocked.
				_gameStarting = true;
				
				StartCoroutine("StartGameCo");
			} else {
				// Remaining distance divided by remaining frames: frame 0 moves 1/45 of the gap
				// and frame 44 moves all that is left. The heart therefore lands on the shadow
				// even if the shadow has moved.
				Vector3 oneStep = (_lifeHeartShadowObj.transform.position - _lifeHeartBulletSprite.transform.position)/(HEART_FLY_FRAMES-heartFlyFrameIndex);
				_lifeHeartBulletSprite.transform.position += oneStep;
				heartFlyFrameIndex++;
			}
		}
	}
	
	IEnumerator StartGameCo() {
		yield return new WaitForSeconds(0.2f);
		
		StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);
		UIManager.GetInstance().ShowView(UIManager.ViewConstants.VIEW_GAME);
		
		_lifeHeartFlying = false;
		_gameStarting = false;
	}
	
	void OnClick() {
		MusicManager.GetInstance().PlayButtonClickSound();
		
		// Ignores clicks during the flight and the start wait so a second life cannot be spent.
		if(_lifeHeartFlying || _gameStarting) {
			return;
		}
		
		if(LifeManager.GetInstance().CurrentLives <= 0) {
			MessageWindow.GetInstance().PurchaseLife();
			return;
		}
		
		// Mode 13 closes the stage window and opens the boss selector instead, spending no life.
		if(StageManager.GetInstance().StageMode==13){
			MainView.GetInstance().HideStageView();
			MessageWindow.GetInstance().ShowBossSelectorWindow();
			return;			
		}
		
		LifeManager.GetInstance().UseLife();
		
		_lifeHeartOrigPos = _lifeHeartBulletSprite.transform.position;
		_lifeHeartBulletSprite.alpha = 1;
		_lifeHeartBulletSprite.transform.position = _lifeHeartStartObj.transform.position;
		_lifeHeartFlying = true;
		heartFlyFrameIndex = 0;
	}
	
	public void ResetHeartBullet() {
		// Hides the heart; MainView.ShowStageView calls this, so a heart left from an earlier
		// start is not shown.
		_lifeHeartBulletSprite.alpha = 0;
	}
	
	void FlyUpTweenCompleteHandle() {
		StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);
		UIManager.GetInstance().ShowView(UIManager.ViewConstants.VIEW_GAME);
	}
}
