using UnityEngine;

/// <summary>
/// The game view: it holds the stage being played and its score.
/// </summary>
public class GameView : MonoBehaviour
{
	private static GameView _instance;

	public int Score = 0;
	public int Stage = 1;

	public static GameView GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
	}

	public void AddScoreByCombo(int score)
	{
		Score += score;
	}

	/// <summary>
	/// End of the victory sequence: the stage's score is recorded (only a higher one is kept).
	/// </summary>
	public void StageVictory()
	{
		StageManager.SetStageScore(Stage, Score);
	}

	/// <summary>
	/// End of the out-of-moves sequence: the out-of-moves window offers the last chance before the
	/// lose dialog (GameEngine.ShowLoseDialog closes it). The loss counts as a play, as a give-up does.
	/// </summary>
	public void StageLose()
	{
		StageManager.GetInstance().RecordStageLose(Stage);
		MessageWindow.GetInstance().ShowOutMovesWindow();
	}
}
