using UnityEngine;

/// <summary>
/// The chapter-complete window; each star that lands plays the star sound.
/// </summary>
public class StagePassPanel : MonoBehaviour
{
	private static StagePassPanel _instance;

	public static StagePassPanel GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
	}

	public void StageStarScaleFinish()
	{
		MusicManager.GetInstance().PlaySE(7, 100, 2);
	}
}
