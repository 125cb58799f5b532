using UnityEngine;

public class SystemButton : MonoBehaviour {
	
	/// <summary>
	/// Pauses the game and shows the pause window, unless the game is pending its end.
	/// </summary>
	void OnClick()
	{
		if( GameEngine.GetInstance().GamePendingEnd() )
		{
			return;
		}
		PauseWindow.GetInstance().Show();
		GameEngine.GetInstance().GamePause();
	}
}
