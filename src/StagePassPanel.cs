using UnityEngine;

/// <summary>
/// The chapter-complete window: the chapter's stars (the mean of its stages' stars) land one by
/// one on their places, each a StarScaleInEffect copy that calls StageStarScaleFinish as it lands.
/// </summary>
public class StagePassPanel : MonoBehaviour
{
	private static StagePassPanel _instance;

	public UISprite[] stars;
	public GameObject starScaleInPrefab;

	private int _starNum;
	private int _starIndex;

	public static StagePassPanel GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
	}

	/// <summary>
	/// The chapter just completed is the one before the current stage's (ChapterIcon's formula).
	/// </summary>
	public void ShowStars()
	{
		int stage = UserManager.GetInstance().Stage;
		int chapter = (stage + 2) / 8 - 1;
		int total = 0;
		int count = 0;
		for (int s = stage - 1; s >= 1 && (s + 2) / 8 == chapter; s--)
		{
			total += StageManager.StageStars(s);
			count++;
		}
		_starNum = count > 0 ? total / count : 0;
		_starIndex = 0;
		foreach (UISprite star in stars)
		{
			star.alpha = 0;
		}
		ScaleInNextStar();
	}

	private void ScaleInNextStar()
	{
		if (_starIndex >= _starNum)
		{
			return;
		}
		Transform place = stars[_starIndex].transform;
		GameObject g = (GameObject)Instantiate(starScaleInPrefab);
		g.transform.parent = place.parent;
		g.transform.localPosition = place.localPosition;
		StarScaleInEffect effect = g.GetComponent(typeof(StarScaleInEffect)) as StarScaleInEffect;
		effect.TargetScale = place.localScale;
	}

	public void StageStarScaleFinish()
	{
		MusicManager.GetInstance().PlaySE(7, 100, 2);
		stars[_starIndex].alpha = 1;
		_starIndex++;
		ScaleInNextStar();
	}
}
