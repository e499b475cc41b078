/*
 * Shows a single-item pop-up in one of three forms. A newly gained dress gets sure and cancel
 * buttons, an upgraded dress gets one confirm button, and a goods item given by id gets one
 * confirm button and no callbacks. All three go through Show, which sets the labels, icon and
 * callbacks and then opens the panel. OnOpen raises the panel above the current pop-ups each time.
 * The callbacks live only while the panel is open: OnClose clears them, and each click handler
 * copies its callback before closing.
 */
using FrameBase;
using UnityEngine;

/// <summary>
/// Shows a dress just gained (wear it or close) or upgraded, or a goods just gained.
/// </summary>
public class PopShopProxy : BaseViewProxy
{
    public static PopShopProxy Instance;
    private PopShopView mPopShopView;
    private System.Action mSure;
    private System.Action mCancel;

    public override void OnInit(GameObject obj)
    {
        mView = new PopShopView(obj);
        mPopShopView = mView as PopShopView;
        UIEventListener.Get(mPopShopView._sureBtn).onClick += OnClickSure;
        UIEventListener.Get(mPopShopView._cancelBtn).onClick += OnClickCancel;
        Instance = this;
        OnClose();
    }

    public void SetTwoData(Dress dress, int level, string name, System.Action sure, System.Action cancel)
    {
        Show(TextData.PopShopGetFirst, dress.icon, name, level, TextData.ShopPreCD, true, sure, cancel);
    }

    public void SetOneData(Dress dress, int level, string name, System.Action sure)
    {
        Show(TextData.PopShopGetUp, dress.icon, name, level, TextData.Confirm, false, sure, null);
    }

    public void SetGetIDData(string goodsId)
    {
        // For a null icon, Show leaves the sprite untouched; the sprite is set afterwards from the
        // goods id by ChectUpAltas.
        Show(TextData.PopShopGetFirst, null, Singleton<GoodsDataManager>.Instance.GetGoodsName(goodsId), 0, TextData.Confirm, false, null, null);
        ChectUpAltas.Intance.GetGoodTypeAltas(goodsId, mPopShopView._icon);
    }

    private void Show(string title, string icon, string name, int level, string sureLab, bool two, System.Action sure, System.Action cancel)
    {
        mPopShopView._title.text = title;
        if (icon != null)
        {
            mPopShopView._icon.spriteName = icon;
        }
        mPopShopView._name.text = name;
        // A level of 0 or less hides the level label, though its text is still set, e.g. "Lv.0".
        mPopShopView._level.gameObject.SetActive(level > 0);
        mPopShopView._level.text = "Lv." + level;
        mPopShopView._sureLab.text = sureLab;
        mPopShopView._cancelBtn.SetActive(two);
        mSure = sure;
        mCancel = cancel;
        OnOpen();
    }

    private void OnClickSure(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Copied before OnClose nulls mSure. Running it after closing lets it open this pop-up
        // again with new callbacks.
        System.Action sure = mSure;
        OnClose();
        if (sure != null)
        {
            sure();
        }
    }

    private void OnClickCancel(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        System.Action cancel = mCancel;
        OnClose();
        if (cancel != null)
        {
            cancel();
        }
    }

    public override void OnOpen()
    {
        // Recomputed on every open, so the pop-up sits two above whatever pop-up depth UIManager
        // reports at that moment.
        mPopShopView._panel.depth = UIManager.Instance.GetShowPopUIDepth() + 2;
        base.OnOpen();
    }

    public override void OnClose()
    {
        mSure = null;
        mCancel = null;
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Clears the callbacks before the base teardown runs.
        OnClose();
        base.OnDestroy();
        mPopShopView = null;
        Instance = null;
    }
}
