using UnityEngine;

/// <summary>
/// The buy-booster window's text follows the booster it offers; it is set right after the window
/// is instantiated, before its Start.
/// </summary>
public class JMBuyBoosterWindow : MonoBehaviour
{
	private string[] _messages = new string[] {
		MessageWindow.MESSAGE_BUY_BOOSTER_1,
		MessageWindow.MESSAGE_BUY_BOOSTER_2,
		MessageWindow.MESSAGE_BUY_BOOSTER_3,
		MessageWindow.MESSAGE_BUY_BOOSTER_4 };

	public void SetBoosterIndex(int bIndex)
	{
		UILabel messageLabel = transform.Find("Message-Label").GetComponent(typeof(UILabel)) as UILabel;
		messageLabel.text = _messages[bIndex - 1];
	}
}
