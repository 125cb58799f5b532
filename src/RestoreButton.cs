using UnityEngine;

/// <summary>
/// Restore button; it blocks a restore while an earlier purchase request is still being processed.
/// </summary>
public class RestoreButton : MonoBehaviour
{

    private UISprite _targetSprite = null;

    // Use this for initialization
    void Start()
    {
        _targetSprite = GetComponent(typeof(UISprite)) as UISprite;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // play sound
        MusicManager.GetInstance().PlayButtonClickSound();

        // The same guard as the shop buttons, so a restore cannot overlap a purchase.
        if (IAPConnection.GetInstance().Purchasing)
        {
            MessageWindow.GetInstance().ShowWarning("正在处理上一次购买请求，请稍候！");
            return;
        }
    }
}
