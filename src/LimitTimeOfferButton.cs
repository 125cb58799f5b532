/*
 * When NGUI sends a click, plays the button sound and opens the limited-time offer window.
 */
using UnityEngine;

public class LimitTimeOfferButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().ShowLimitOfferWindow();
	}
}
