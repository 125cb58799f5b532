using UnityEngine;

/// <summary>
/// Invisible area behind the settings menu; tapping it closes the menu.
/// </summary>
public class SettingBlankButton : MonoBehaviour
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

        // HideButtons ignores the call when the menu is already hidden or still moving.
        SettingButton.GetInstance().HideButtons();
    }
}
