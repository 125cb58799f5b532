using UnityEngine;

/// <summary>
/// The pause window is built and animated by MessageWindow, which also pauses the game.
/// </summary>
public class PauseWindow : MonoBehaviour
{
	private static PauseWindow _instance;

	public static PauseWindow GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
	}

	public void Show()
	{
		MessageWindow.GetInstance().ShowPauseWindow();
	}

	// The pause window's give-up button: asks to give the stage up, which MessageOKButton does on type 9.
	void GiveUp()
	{
		MessageWindow.GetInstance().ShowMessage("", MessageWindow.MESSAGE_QUIT_LEVEL, MessageWindow.MESSAGE_WINDOW_GIVE_UP_GAME);
	}
}
