/*
 * Implements a shop button. The remove-ad variant is tinted grey and ignores clicks once
 * UserManager reports ads as disabled, and it swaps between two sprites while pressed. Other
 * clicks play the click sound and show a warning if IAPConnection reports a purchase already in
 * progress.
 */
using UnityEngine;

public class PurchaseCoinsButtonKing : MonoBehaviour
{

    /// <summary>
    /// Unity stores enum fields as integers, so reordering these values changes what every scene's
    /// _purchaseType refers to.
    /// </summary>
    public enum PurchaseType
    {
        PURCHASE_COINS_300,
        PURCHASE_COINS_2000,
        PURCHASE_COINS_5000,
        PURCHASE_COINS_12000,
        PURCHASE_UNLIMITED_LIFE,
        REMOVE_AD,
    }

    public PurchaseType _purchaseType;
    private UISprite _sprite = null;

    // Use this for initialization
    void Start()
    {
        _sprite = GetComponent(typeof(UISprite)) as UISprite;
        if (_purchaseType == PurchaseType.REMOVE_AD &&
            UserManager.GetInstance().AdDisabled)
        {
            // A 0.4 grey tint marks the remove-ad option as already owned.
            _sprite.color = new Color(0.4f, 0.4f, 0.4f, 1);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // Checked again on every click, so the tint also appears if ads became disabled after
        // Start.
        if (_purchaseType == PurchaseType.REMOVE_AD &&
            UserManager.GetInstance().AdDisabled)
        {
            _sprite.color = new Color(0.4f, 0.4f, 0.4f, 1);
            return;
        }
        // play sound
        MusicManager.GetInstance().PlayButtonClickSound();

        if (IAPConnection.GetInstance().Purchasing)
        {
            MessageWindow.GetInstance().ShowWarning("正在处理上一次购买请求，请稍候！");
            return;
        }
    }

    void OnPress(bool pressed)
    {
        // Only REMOVE_AD reacts to presses; the other types keep their sprite.
        switch (_purchaseType)
        {
            case PurchaseType.REMOVE_AD:
                if (pressed)
                    _sprite.spriteName = "SettingUIShop1";
                else
                    _sprite.spriteName = "SettingUIShop2";
                break;
        }
    }
}
