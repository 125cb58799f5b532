using UnityEngine;

/// <summary>
/// The stage target banner's goal: the boss, or the gather targets in children gatherItem1 to
/// gatherItem4 of gatherObj, each with a sprite gatherN and a label gatherLabelN. It is filled
/// right after the banner is instantiated.
/// </summary>
public class StageTargetGatherObj : MonoBehaviour
{
	public GameObject gatherObj;
	public GameObject bossObj;

	public void ShowBoss()
	{
		gatherObj.SetActive(false);
		bossObj.SetActive(true);
	}

	public void ShowGather()
	{
		bossObj.SetActive(false);
		gatherObj.SetActive(true);
		for (int i = 1; i <= 4; i++)
		{
			GameObject item = gatherObj.transform.Find("gatherItem" + i).gameObject;
			// A stage with no gather target, such as a score stage, shows no item.
			if (!StageManager.GetInstance().GatherTargetEnable(i))
			{
				item.SetActive(false);
				continue;
			}
			item.SetActive(true);
			UISprite sprite = item.transform.Find("gather" + i).GetComponent(typeof(UISprite)) as UISprite;
			UILabel label = item.transform.Find("gatherLabel" + i).GetComponent(typeof(UILabel)) as UILabel;
			sprite.spriteName = GameTopBannerView.GetInstance().GetGatherSprite(StageManager.GetInstance().GetGatherType(i));
			label.text = StageManager.GetInstance().GetGatherTarget(i).ToString();
		}
	}
}
