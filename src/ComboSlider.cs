using UnityEngine;

/// <summary>
/// The combo bar: full right after a match, draining while the next combo can still be made.
/// </summary>
public class ComboSlider : MonoBehaviour
{
	private static ComboSlider _instance;

	private UIFilledSprite _sprite;

	public static ComboSlider GetInstance()
	{
		return _instance;
	}

	void Start()
	{
		_instance = this;
		_sprite = GetComponent(typeof(UIFilledSprite)) as UIFilledSprite;
	}

	public void UpdateAmt(float amt)
	{
		_sprite.fillAmount = amt;
	}
}
