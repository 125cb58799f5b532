using UnityEngine;

/// <summary>
/// The stage panel's title; StageTargetObj fills the goal below it.
/// </summary>
public class StageDescPanel : MonoBehaviour
{
	private static StageDescPanel _instance;

	public UILabel stageLabel;

	public static StageDescPanel GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
	}

	public void PanelPreload()
	{
		stageLabel.text = "Level " + UserManager.GetInstance().Stage;
	}
}
