using UnityEngine;

/// <summary>
/// The pre-level boosters on the stage panel, children booster1 to booster4. The choice is made
/// with BoostPanel's switches, in the same order: booster 1 gives +5 moves, booster 3 output x2.
/// </summary>
public class JMBoosterPanel : MonoBehaviour
{
	private static JMBoosterPanel _instance;

	public const int BOOSTER_NUM = 4;

	public static JMBoosterPanel GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
	}

	// The switches change in the boosters view while the stage panel stays open behind it.
	void Update()
	{
		UpdateAllBoosterStatus();
	}

	public bool IsBoostEnable(int index)
	{
		switch (index)
		{
		case 1:
			return BoostPanel.GetInstance().ScoreFactorSelected;
		case 2:
			return BoostPanel.GetInstance().MoreSecondsSelected;
		case 3:
			return BoostPanel.GetInstance().BrushSelected;
		case 4:
			return BoostPanel.GetInstance().BombSelected;
		}
		return false;
	}

	public void UpdateAllBoosterStatus()
	{
		for (int i = 1; i <= BOOSTER_NUM; i++)
		{
			UISprite s = transform.Find("booster" + i).GetComponent(typeof(UISprite)) as UISprite;
			s.spriteName = IsBoostEnable(i) ? "switchOn" : "switchOff";
			s.MarkAsChanged();
		}
	}
}
