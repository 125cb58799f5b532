/*
 * Opens a store page for one of six listed apps when the attached object is clicked. SetAppID
 * chooses which app it opens.
 */
using UnityEngine;

public class AdsAppClick : MonoBehaviour {
	
	public const int APP_ID_POP_STONE = 1;
	public const int APP_ID_POP_STAR = 2;
	public const int APP_ID_GALACTIC_GEM = 3;
	public const int APP_ID_SUPER_JEWEL_QUEST = 4;
	public const int APP_ID_JEWELSQUEST = 5;
	public const int APP_ID_HEX_MAZE = 6;
	
	/// <summary>
	/// This starts at 0, which matches no case. A click before SetAppID, or after it is given any
	/// value other than 1 to 6, opens nothing.
	/// </summary>
	int appid;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void SetAppID(int id)
	{
		appid = id;
	}
	
	void OnClick()
	{
		// Each case opens one fixed link through Application.OpenURL, and the break ends the
		// handler. To add an app, add a constant, a case and its link together.
		switch(appid)
		{
			case APP_ID_POP_STONE:
				Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=YOUR_POP_STONE_APP_ID");
				break;
			
			case APP_ID_POP_STAR:
				Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=YOUR_POP_STAR_APP_ID");
				break;
			
			case APP_ID_GALACTIC_GEM:
				Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=YOUR_GALACTIC_GEM_APP_ID");
				break;
			
			case APP_ID_SUPER_JEWEL_QUEST:
				Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=YOUR_SUPER_JEWEL_QUEST_APP_ID");
				break;
			
			case APP_ID_JEWELSQUEST:
				Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=YOUR_JEWELS_QUEST_APP_ID");
				break;
			
			case APP_ID_HEX_MAZE:
				Application.OpenURL("itms-apps://itunes.apple.com/WebObjects/MZStore.woa/wa/viewSoftware?id=YOUR_HEX_MAZE_APP_ID");
				break;
		}
	}
}
