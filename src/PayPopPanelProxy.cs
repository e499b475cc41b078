/*
 * Fills a fixed set of goods slots from a list of reward entries and shows them in a pop-up with a
 * title, a sure button and an optional cancel button. SetSure and SetShopData both go through
 * Show. Show resets the slot count, fills slots in order by each entry's Type, closes the unused
 * slots, lays out the grid, sets the labels and callbacks, and then opens the panel. The two
 * callbacks are held only while the panel is open: OnClose clears them, and each click handler
 * copies its callback out before closing so that it still runs. OnInit must run first, since it
 * builds the slots and sets Instance.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Shows what the player got. Callers fill GetPopGoods0/GetPopGoods1 and pass them in a list.
/// Type 1: text des with a diamond count Num; 2: des "id|count;id|count"; 3: mgoods;
/// 4: mdress; 5: a dress id des with count Num; 6: a goods id des with count Num.
/// </summary>
public class PayPopPanelProxy : BaseViewProxy
{
    /// <summary>
    /// Set by OnInit and cleared by OnDestroy, so it is null before the panel is built and after it
    /// is destroyed.
    /// </summary>
    public static PayPopPanelProxy Instance;
    public GetPayGoods GetPopGoods0 = new GetPayGoods();
    public GetPayGoods GetPopGoods1 = new GetPayGoods();
    private PayPopPanelView mPayPopPanelView;
    private GoodsProxy[] mItems;
    /// <summary>
    /// Number of slots filled by the current Show; Add uses it as the index of the next free slot.
    /// </summary>
    private int mCount;
    private System.Action mSure;
    private System.Action mCancel;

    public override void OnInit(GameObject obj)
    {
        mView = new PayPopPanelView(obj);
        mPayPopPanelView = mView as PayPopPanelView;
        // Sizes the background to the screen size times UIManager's scale factor, rounded up. For
        // example, a 1920-wide screen at 0.5 gives a width of 960.
        float scale = UIManager.Instance.GetScalePre();
        mPayPopPanelView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mPayPopPanelView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        Transform grid = mPayPopPanelView._grid.transform;
        // Slot capacity is the grid's child count at init time; entries beyond it get no slots of
        // their own.
        mItems = new GoodsProxy[grid.childCount];
        for (int i = 0; i < mItems.Length; i++)
        {
            mItems[i] = new GoodsProxy();
            mItems[i].OnInit(grid.GetChild(i).gameObject);
        }
        UIEventListener.Get(mPayPopPanelView._sureBtn).onClick += OnClickSure;
        UIEventListener.Get(mPayPopPanelView._cancelBtn).onClick += OnClickCancel;
        Instance = this;
        // Starts hidden, with no callbacks held.
        OnClose();
    }

    public void SetSure(List<GetPayGoods> goods, System.Action sure = null)
    {
        Show(goods, TextData.ShopPreHD, TextData.Confirm, null, sure, null);
    }

    public void SetShopData(List<GetPayGoods> goods, string sureLab, string cancelLab, System.Action sure, System.Action cancel)
    {
        Show(goods, TextData.PopShopGetFirst, sureLab, cancelLab, sure, cancel);
    }

    public void SetPanel(int depth)
    {
        // Show's OnOpen overwrites this depth, so this call takes effect only when it is made
        // after the panel is shown.
        mPayPopPanelView._panel.depth = depth + 1;
    }

    private void Show(List<GetPayGoods> goods, string title, string sureLab, string cancelLab, System.Action sure, System.Action cancel)
    {
        mCount = 0;
        for (int i = 0; i < goods.Count; i++)
        {
            GetPayGoods g = goods[i];
            switch (g.Type)
            {
                case 1:
                    // des is a format string that takes Num; for example, "{0}" with Num 50 shows
                    // "50". Index mCount - 1 is the slot that Add just returned, and it is also
                    // the last slot when the grid is already full.
                    Add(null).SetText(string.Format(g.des, g.Num), string.Empty);
                    mItems[mCount - 1].SetIcon(TextData.GetDiamond);
                    break;
                case 2:
                    // For example, "101|2;102|5;" splits into "101|2", "102|5" and an empty tail;
                    // the empty part is skipped, and each other part goes to a slot's SetData as
                    // is.
                    foreach (string one in g.des.Split(';'))
                    {
                        if (one.Length > 0)
                        {
                            Add(one);
                        }
                    }
                    break;
                case 3:
                    foreach (PsSimpleGoods info in g.mgoods)
                    {
                        // Builds the same "id|count" string that type 2 carries, e.g. metaId "A"
                        // with count 3 becomes "A|3".
                        Add(info.metaId + "|" + info.count);
                    }
                    break;
                case 4:
                    foreach (PsDressInfo info in g.mdress)
                    {
                        AddDress(info.dressId, string.Empty);
                    }
                    break;
                case 5:
                    AddDress(g.des, "X" + g.Num);
                    break;
                case 6:
                    Add(g.des + "|" + g.Num);
                    break;
            }
        }
        // Hides the slots left over from a longer earlier Show, so only this call's entries stay
        // visible.
        for (int i = mCount; i < mItems.Length; i++)
        {
            mItems[i].OnClose();
        }
        mPayPopPanelView._grid.Reposition();
        mPayPopPanelView._title.text = title;
        mPayPopPanelView._sureLab.text = sureLab;
        // The cancel button shows only when the label is non-null, so SetSure always gives a
        // single-button pop-up.
        mPayPopPanelView._cancelBtn.SetActive(cancelLab != null);
        mPayPopPanelView._cancelLab.text = cancelLab;
        mSure = sure;
        mCancel = cancel;
        OnOpen();
    }

    private GoodsProxy Add(string data)
    {
        // Once every slot is taken, the last slot is returned again without being counted, opened
        // or given data.
        if (mCount >= mItems.Length)
        {
            return mItems[mItems.Length - 1];
        }
        GoodsProxy item = mItems[mCount++];
        item.OnOpen();
        if (data != null)
        {
            item.SetData(data);
        }
        return item;
    }

    private void AddDress(string dressId, string num)
    {
        Dress dress = Singleton<DressDataManager>.Instance.GetDressID(dressId);
        GoodsProxy item = Add(null);
        item.SetIcon(dress.icon);
        item.SetText(dress.name, num);
    }

    private void OnClickSure(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Copied before OnClose clears mSure. Because the callback runs after closing, it may call
        // Show again without its new callbacks being wiped.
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
        mPayPopPanelView._panel.depth = UIManager.Instance.GetShowPopUIDepth() + 2;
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
        // Drops the callbacks before the base teardown runs.
        OnClose();
        base.OnDestroy();
        mPayPopPanelView = null;
        Instance = null;
    }
}
