/*
 * Toggles a settings menu by sliding the buttons from x = HIDE_OFFSET_X to x = 0 one after another
 * with iTween, and back in reverse order. tweenFlag blocks new toggles while a slide runs, and
 * showFlag records the settled state. The static instance is assigned in Start, so GetInstance
 * returns null before then; SettingBlankButton uses it to close the menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SettingButton : MonoBehaviour
{
    
    public const int HIDE_OFFSET_X = 200;
    public const float BUTTON_TIME_GAP = 0.1f; // each menu item's show / hide gap time
	public const float tweenTime = 0.3f;

    public UISprite[] buttons;
    bool showFlag;
    int buttonCount;

    bool tweenFlag;

    private static SettingButton _instance = null;

    // Use this for initialization
    void Start()
    {
        // The most recently started instance wins if several exist.
        _instance = this;
        showFlag = false;
        tweenFlag = false;
        buttonCount = buttons.Length;
        // Every button begins parked off to the side at HIDE_OFFSET_X, keeping its own y and z.
        for (int i = 0; i < buttonCount; ++i)
            buttons[i].transform.localPosition = new Vector3(HIDE_OFFSET_X,
                buttons[i].transform.localPosition.y, buttons[i].transform.localPosition.z);
    }

    public static SettingButton GetInstance()
    {
        return _instance;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // play sound
        MusicManager.GetInstance().PlayButtonClickSound();

        // Clicks during a running slide are dropped rather than queued.
        if (tweenFlag)
            return;

        if (showFlag)
            HideButtons();
        else
            ShowButtons();
    }

    public void ShowButtons()
    {
        if (showFlag)
            return;
        if (tweenFlag)
            return;
        // Started by name, so the coroutine name must match the method name.
        StartCoroutine("ShowButtonsCo");
    }

    IEnumerator ShowButtonsCo()
    {
        tweenFlag = true;
        // Dims the view behind the menu to 0.4.
        MainView.GetInstance().ShowBlackBg(0.4f);
        for (int i = 0; i < buttonCount; ++i)
        {
            iTween.MoveTo(buttons[i].gameObject, iTween.Hash("position", new Vector3(0,
                buttons[i].transform.localPosition.y, buttons[i].transform.localPosition.z),
                       "time", tweenTime, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
            // Each button starts 0.1 s after the previous one.
            yield return new WaitForSeconds(BUTTON_TIME_GAP);
        }

        // The last tween starts at (n - 1) * 0.1 s, and this wait ends exactly 0.3 s later, when
        // that tween finishes. With 3 buttons, the flags flip at 0.5 s.
        yield return new WaitForSeconds(tweenTime - BUTTON_TIME_GAP);
        tweenFlag = false;
        showFlag = true;
    }

    public void HideButtons()
    {
        if (!showFlag)
            return;
        if (tweenFlag)
            return;
        StartCoroutine("HideButtonsCo");
    }

    IEnumerator HideButtonsCo()
    {
        tweenFlag = true;
        MainView.GetInstance().HideBlackBg();
        // Hiding runs in reverse, so the last button shown is the first one hidden.
        for (int i = buttonCount - 1; i >= 0; --i)
        {
            iTween.MoveTo(buttons[i].gameObject, iTween.Hash("position", new Vector3(HIDE_OFFSET_X,
                buttons[i].transform.localPosition.y, buttons[i].transform.localPosition.z),
                       "time", tweenTime, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
            yield return new WaitForSeconds(BUTTON_TIME_GAP);
        }

        // Same timing as showing: the flags flip when the final tween ends.
        yield return new WaitForSeconds(tweenTime - BUTTON_TIME_GAP);
        tweenFlag = false;
        showFlag = false;
    }
}
