using UnityEngine;

/// <summary>
/// The player's marker on the map, a sibling of the stage nodes. After a victory it walks to the
/// next stage, which opens when it arrives.
/// </summary>
public class FacebookPlayer : MonoBehaviour
{
	private static FacebookPlayer _instance;

	// The avatar's default picture, used where a friend has no profile picture.
	public Material _playerMDefault;

	public const float MOVE_TIME = 1.0f;

	private int _targetStage;

	public static FacebookPlayer GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
	}

	public void GotoStage(int stage)
	{
		_targetStage = stage;
		Vector3 p = MapPanel.GetInstance().GetStagePosition(stage);
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(p.x, p.y, transform.localPosition.z),
			"time", MOVE_TIME,
			"islocal", true,
			"onComplete", "GotoStageComplete",
			"onCompleteTarget", gameObject));
	}

	void GotoStageComplete()
	{
		if (!UIManager.GetInstance().TweenToNextStageFlag)
		{
			return;
		}
		// VictoryClickScript sets the flag when the next stage is still locked: reaching it opens
		// it and its panel.
		StageManager.SetStageLocked(_targetStage, false);
		MapPanel.GetInstance().UpdateStageStatus(_targetStage);
		UIManager.GetInstance().TweenToNextStageFlag = false;
		MainView.GetInstance().ShowStageView();
		// The first stage of a chapter (ChapterIcon's (stage + 2) / 8 goes up): the chapter just
		// completed is shown over its panel.
		if ((_targetStage + 2) % 8 == 0)
		{
			MainView.GetInstance().ShowStagePassView();
			StagePassPanel.GetInstance().ShowStars();
		}
	}

	public void SetToStagePosIm(int stage)
	{
		Vector3 p = MapPanel.GetInstance().GetStagePosition(stage);
		transform.localPosition = new Vector3(p.x, p.y, transform.localPosition.z);
	}
}
