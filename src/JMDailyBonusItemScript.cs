using UnityEngine;

/// <summary>
/// One day of the daily bonus window; a click claims it through DailyBonusManager.
/// </summary>
public class JMDailyBonusItemScript : MonoBehaviour
{
	public int bonusIndex = 1;

	// Indexed by DailyBonusManager's BONUS_ITEM_STATUS_ values: uncheck, checked, can check.
	private string[] _statusSprites = new string[] { "BonusItemUncheck", "BonusItemChecked", "BonusItemCanCheck" };

	private UISprite _sprite;

	void Start()
	{
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		UpdateStatus();
	}

	void OnClick()
	{
		DailyBonusManager.GetInstance().NotifyBonusItemClicked(bonusIndex, this);
	}

	public void UpdateStatus()
	{
		_sprite.spriteName = _statusSprites[DailyBonusManager.GetInstance().GetBonusItemStatus(bonusIndex)];
	}
}
