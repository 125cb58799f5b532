/*
 * Handles the click after a stage win. It closes the victory message, destroys the game and shows
 * the battle view. At the last stage it only warns and returns. Otherwise it records the won
 * stage, adds a life, advances the stage, reloads stage data and moves the map and player marker
 * to the new stage. It then shows an interstitial ad.
 */
using UnityEngine;

public class VictoryClickScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();


		MessageWindow.GetInstance().StageVictoryClose();
		GameEngine.GetInstance().GameDestroy();
		UIManager.GetInstance().ShowView(UIManager.ViewConstants.VIEW_BATTLE);
		
		// At or past the last stage only a warning shows over the map and the stage is not
		// advanced.
		if( UserManager.GetInstance().Stage >= MapPanel.STAGE_NUM )
		{
			MessageWindow.GetInstance().ShowWarning("可以啊，已经通过所有关卡，新的版本会很快升级，请稍候！");
			MainView.GetInstance().HideStagePassView(false);
			return;
		}
		

		// Set before the increment, so HighestStage + 1 is the new stage. Winning stage 5 sets
		// HighestStage to 5 and Stage to 6, and both GotoStage calls get 6.
		StageManager.HighestStage = UserManager.GetInstance().Stage;		
		LifeManager.GetInstance().AddLife();
		// Gets Stage + 1 before the increment, which is the same value Stage holds after it.
		MapPanel.GetInstance().UpdateStageStatus( UserManager.GetInstance().Stage + 1);
		UserManager.GetInstance().Stage++;
		// Must run before UpdateTarget, which reads the stage mode and targets from StageManager.
		StageManager.GetInstance().ReInitStageData( UserManager.GetInstance().Stage );
		
		// Both branches preload the description and refresh the target. This branch hides the
		// stage view, sets the tween flag and initialises the banner. The other branch shows the
		// stage view directly.
		if( StageManager.StageLocked( UserManager.GetInstance().Stage ) )
		{					
			StageDescPanel.GetInstance().PanelPreload();
			StageTargetObj.GetInstance().UpdateTarget();
			
			MainView.GetInstance().HideStageView();
			
			FacebookPlayer.GetInstance().SetToStagePosIm(UserManager.GetInstance().Stage-1);
			
			UIManager.GetInstance().TweenToNextStageFlag = true;
			
			MainView.GetInstance().HideStagePassView(false);					
			
			FacebookPlayer.GetInstance().GotoStage( StageManager.HighestStage + 1 );
			MapPanel.GetInstance().GoStage( StageManager.HighestStage + 1 );
			
			AdBannerManager.GetInstance().InitAdsBanner();
		}	
		else
		{
			StageDescPanel.GetInstance().PanelPreload();
			StageTargetObj.GetInstance().UpdateTarget();
			
			FacebookPlayer.GetInstance().SetToStagePosIm(UserManager.GetInstance().Stage-1);			
			
			MainView.GetInstance().HideStagePassViewAndShowStageView();
			
			FacebookPlayer.GetInstance().GotoStage( StageManager.HighestStage + 1 );
			MapPanel.GetInstance().GoStage( StageManager.HighestStage + 1 );
		}
		// Runs on both branches, but not on the early return at the last stage.
		AdBannerManager.GetInstance().ShowInterstitialAD();
	}
}
