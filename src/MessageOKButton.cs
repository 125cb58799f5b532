/*
 * Handles the OK click of the shared message window. It plays the click sound, hides the window,
 * and then acts on the window's Type: it switches views, starts a diamond purchase, opens a fixed
 * URL, quits the application, or gives up the current stage.
 */
using UnityEngine;

public class MessageOKButton : MonoBehaviour {
	void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().Hide();
		
		// Any Type value not listed here, and 10, only hides the window.
		switch(MessageWindow.GetInstance().Type)
		{
		case 1:
			UIManager.GetInstance().ShowView(UIManager.ViewConstants.VIEW_GAME);
			break;
		case 2:
			UIManager.GetInstance().ShowView(UIManager.VIEW_SHOP);
			break;
		case 5:
			MessageWindow.GetInstance().PurchaseDiamonds();
			break;
		case 6:
			Application.OpenURL( "itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=616727645" );
			break;
		case MessageWindow.MESSAGE_CLICK_CLOSE:
			Application.Quit();
			System.Diagnostics.Process.GetCurrentProcess().Kill();
			break;
		case MessageWindow.MESSAGE_WINDOW_GIVE_UP_GAME:
			MessageWindow.GetInstance().ClosePauseWindow();
			MessageWindow.GetInstance().ClosePauseWindow();
			MessageWindow.GetInstance().StageFailed(false);
			StageManager.GetInstance().RecordStageLose(UserManager.GetInstance().Stage);
			AdBannerManager.GetInstance().ShowInterstitialAD();
			break;
		case 10:
			break;
		}
	}
}
