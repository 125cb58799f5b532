using UnityEngine;

/// <summary>
/// Closes the limited-time offer window through the MessageWindow singleton, playing the click
/// sound first.
/// </summary>
public class LimitTimeOfferCloseButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // play sound
        MusicManager.GetInstance().PlayButtonClickSound();

        MessageWindow.GetInstance().CloseLimitOfferWindow();
    }
}
