/*
 * Drives the map screen's modal windows and a dimming black background. The stage window drops in
 * through two chained iTween steps and then pops its close and play buttons. The stage-pass window
 * snaps in and tweens out. Each hide tween finishes in a callback that parks its window far off
 * screen. Hiding the stage-pass window can chain into showing the stage window through
 * _showStageViewFlag. Start registers the singleton, records the bars' positions and fits them to
 * the screen.
 */
using UnityEngine;

public class MainView : MonoBehaviour {
	private static MainView _instance;
	
	public UISprite blackBg;
	public GameObject stageViewObj;
	public GameObject stagePassObj;
	public GameObject topObjs;
	public GameObject bottomObjs;
	
	public const float STAGE_VIEW_TWEEN_TIME = 0.15f;
	private const int HIDE_OFFSET_X = 800;
	private const int HIDE_OFFSET_Y = 1200;
		
	Vector3 origPosTop;
	Vector3 origPosBottom;
	float tweenTime = STAGE_VIEW_TWEEN_TIME;
	float boundValue = 20.0f;
		
	bool stageViewShow = false;
	bool stagePassShow = false;
	bool _showStageViewFlag = false;
	
	/// <summary>
	/// Returns null until Start has run on the scene's MainView.
	/// </summary>
	public static MainView GetInstance() {
		return _instance;
	}
		
	void Start () {
		_instance = this;
		
		HideBlackBg();
		
		// Captured before ResetPos so every later call offsets from the original layout instead of
		// stacking offsets.
		origPosTop = topObjs.transform.localPosition;
		origPosBottom = bottomObjs.transform.localPosition;
		
		ResetPos();
	}
	
	void Update () {
	}
	
	public void ResetPos() {
		// Half the height beyond a 960-unit layout: a scaled screen height of 1136 gives 88,
		// moving the top bar up 88 and the bottom bar down 88. The bottom bar then rises 85 more
		// when an ad banner will show.
		float wrapperY = ((float)Screen.height*MyUIRoot.GetInstance().UICameraSize() - 960.0f)/2.0f;
		topObjs.transform.localPosition = new Vector3(topObjs.transform.localPosition.x,
			origPosTop.y + wrapperY,
			topObjs.transform.localPosition.z);
		bottomObjs.transform.localPosition = new Vector3(bottomObjs.transform.localPosition.x,
			origPosBottom.y - wrapperY + (AdBannerManager.WillDisplayAD()?85:0),
			bottomObjs.transform.localPosition.z);
	}
	
	public void ShowStageView() {
		stageViewShow = true;
		PlayGameButton.GetInstance().ResetHeartBullet();

		ShowBlackBg(0.6f);
		
		JMBoosterPanel.GetInstance().UpdateAllBoosterStatus();
		
		// Starts small and 1200 units above, with both buttons scaled to zero so they stay hidden
		// until ShowStageViewTweenComplete2 pops them in.
		stageViewObj.transform.localScale = new Vector3(0.7f, 0.7f, 1);
		
		stageViewObj.transform.localPosition = new Vector3(0,HIDE_OFFSET_Y,stageViewObj.transform.localPosition.z);
		
		GameObject go2 = stageViewObj.transform.Find("wrapper").gameObject;
		
		GameObject go = go2.transform.Find("closeButton").gameObject;
		go.transform.localScale = new Vector3(0, 0, 1);
		go= go2.transform.Find("PlayButtonObj").gameObject;
		go.transform.localScale = new Vector3(0, 0, 1);
		
		// The first step overshoots to 20 units below centre in 0.15 s, and its callback then
		// settles the window at centre with elastic easing.
		iTween.MoveTo(stageViewObj.gameObject,iTween.Hash("position",new Vector3(0,-boundValue,stageViewObj.transform.localPosition.z),
				 "time",STAGE_VIEW_TWEEN_TIME,
				 "islocal",true,
				 "onComplete","ShowStageViewTweenComplete1",
				"onCompleteTarget",this.gameObject
			));
		iTween.ScaleTo(stageViewObj.gameObject,iTween.Hash("scale",new Vector3(0.8f, 0.8f, 1),
				 "time",0.2f,
				 "islocal",true
			));
	}
	
	void ShowStageViewTweenComplete1() {
		
		iTween.MoveTo(stageViewObj.gameObject,iTween.Hash("position",new Vector3(0,0,stageViewObj.transform.localPosition.z),
				 "time",tweenTime,
				 "islocal",true,
				 "onComplete","ShowStageViewTweenComplete2",
				"onCompleteTarget",this.gameObject,
			    "easetype",iTween.EaseType.easeOutElastic				 
			));
		iTween.ScaleTo(stageViewObj.gameObject,iTween.Hash("scale",new Vector3(1, 1, 1),
				 "time",0.8f,
				 "islocal",true,
			    "easetype",iTween.EaseType.easeOutElastic				 
			));
	}
	
	void ShowStageViewTweenComplete2() {
		GameObject go2 = stageViewObj.transform.Find("wrapper").gameObject;
		
		GameObject go = go2.transform.Find("closeButton").gameObject;
		go.transform.localScale = new Vector3(0, 0, 1);
		// The close button's final scale is 146 by 123 rather than 1, unlike the play button
		// below.
		iTween.ScaleTo(go,iTween.Hash("scale",new Vector3(146,123, 1),
				 "time",1,
				 "islocal",true,
			    "easetype",iTween.EaseType.easeOutElastic				 
			));
		
		go= go2.transform.Find("PlayButtonObj").gameObject;
		go.transform.localScale = new Vector3(0, 0, 1);
		iTween.ScaleTo(go,iTween.Hash("scale",new Vector3(1, 1, 1),
				 "time",1,
				 "islocal",true,
			    "easetype",iTween.EaseType.easeOutElastic				 
			));
		
	}
	
	public void HideStageView() {
		// The flag makes repeated hides no-ops, so the tween and the background change are not
		// triggered twice.
		if(!stageViewShow) {
			return;
		}
		stageViewShow = false;
		
		HideBlackBg();
		
		iTween.MoveTo(stageViewObj.gameObject,iTween.Hash("position",new Vector3(0,-500,stageViewObj.transform.localPosition.z),
				 "time",0.3f,
				 "islocal",true,
				 "onComplete","HideStageViewTweenComplete",
				"onCompleteTarget",this.gameObject,
			    "easetype",iTween.EaseType.easeInBack				 
			));
		iTween.ScaleTo(stageViewObj.gameObject,iTween.Hash("scale",new Vector3(0, 0, 1),
				 "time",0.3f,
				 "islocal",true,
				"easetype",iTween.EaseType.easeInBack
			));
	}
	
	void HideStageViewTweenComplete() {
		// Parks the window off screen once the shrink finishes; ShowStageView moves it back to its
		// start point before tweening.
		stageViewObj.transform.localPosition = new Vector3(1136,-1136,stageViewObj.transform.localPosition.z);
	}
	
	public bool IsStageViewShow() {
		return stageViewShow;
	}
	
	// stage pass window
	public void ShowStagePassView() {
		stagePassShow = true;
		// Snaps in with no tween; scale is reset because the previous hide left it at zero.
		stagePassObj.transform.localPosition = new Vector3(0,0,stagePassObj.transform.localPosition.z);
		stagePassObj.transform.localScale = new Vector3(1f,1,stagePassObj.transform.localScale.z);
	}
	
	public void HideStagePassViewAndShowStageView() {
		HideStagePassView(true);
	}
	
	public void HideStagePassView(bool showStageViewFlag = false) {
		stagePassShow = false;
		
		// Read by HideStagePassTweenComplete, so the stage window opens only after the pass window
		// has finished leaving.
		_showStageViewFlag = showStageViewFlag;
		
		iTween.MoveTo(stagePassObj.gameObject,iTween.Hash("position",new Vector3(0,-500,stagePassObj.transform.localPosition.z),
				 "time",0.3f,
				 "islocal",true,
				 "onComplete","HideStagePassTweenComplete",
				"onCompleteTarget",this.gameObject,
			    "easetype",iTween.EaseType.easeInBack				 
			));
		iTween.ScaleTo(stagePassObj.gameObject,iTween.Hash("scale",new Vector3(0, 0, 1),
				 "time",0.3f,
				 "islocal",true,
				"easetype",iTween.EaseType.easeInBack
			));
	}
	
	void HideStagePassTweenComplete() {
		stagePassObj.transform.localPosition = new Vector3(-1136,-1136,stagePassObj.transform.localPosition.z);
		
		if(_showStageViewFlag) {
			ShowStageView();	
		}
	}
	
	public bool IsStagePassViewShow() {
		return stagePassShow;
	}
	
	/// <summary>
	/// Activates the overlay and sets its opacity; HideBlackBg deactivates it instead of zeroing
	/// alpha.
	/// </summary>
	public void ShowBlackBg(float a) {
		blackBg.gameObject.SetActive(true);
		blackBg.alpha = a;
	}
	public void HideBlackBg() {
		blackBg.gameObject.SetActive(false);
	}
}
