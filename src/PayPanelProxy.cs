/*
 * Runs the pay panel. OnInit stretches the background to the screen, wraps each child of the grid
 * in a GoodsProxy slot with a click handler, and opens on tab 1. SetBtn swaps the tab sprites and
 * calls SetSVItem. SetSVItem refreshes the paid ids and the diamond count, fills a slot for each
 * charge or card through SetItem, and closes the slots left over. mProducts and mItemObjs share
 * indexes, and OnClickItem uses that to find a slot's product. OnOpen adds the diamond listener
 * and OnClose removes it.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;

/// <summary>
/// Pay panel. Tab 1 lists the charges (ChargeManager), tab 2 the monthly cards; a tap pays for
/// one through the phone. NowChargeInfo holds the charge ids already paid once, so a paid
/// charge's first-charge bonus is shown only the first time.
/// </summary>
public class PayPanelProxy : BaseViewProxy
{
    public static PayPanelProxy Instance;
    /// <summary>
    /// Rebuilt on every SetSVItem call, so it reflects the latest charge info each time the slots
    /// are filled.
    /// </summary>
    public List<int> NowChargeInfo = new List<int>();
    private PayPanelView mPayPanelView;
    private GoodsProxy[] mItems;
    private PayData[] mProducts;
    private GameObject[] mItemObjs;
    /// <summary>
    /// Either 1 or 2. SetItem reads it to choose the price unit.
    /// </summary>
    private int mTab = 1;

    public override void OnInit(GameObject obj)
    {
        mView = new PayPanelView(obj);
        mPayPanelView = mView as PayPanelView;
        float scale = UIManager.Instance.GetScalePre();
        // Screen size times the UI scale, rounded up, gives the background size in UI units. For
        // example, 1920x1080 at scale 1.5 gives 2880x1620.
        mPayPanelView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mPayPanelView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        Transform grid = mPayPanelView._grid.transform;
        // One slot per child of the grid at init. Items beyond that count are never shown.
        mItems = new GoodsProxy[grid.childCount];
        mProducts = new PayData[mItems.Length];
        mItemObjs = new GameObject[mItems.Length];
        for (int i = 0; i < mItems.Length; i++)
        {
            mItemObjs[i] = grid.GetChild(i).gameObject;
            mItems[i] = new GoodsProxy();
            mItems[i].OnInit(mItemObjs[i]);
            UIEventListener.Get(mItemObjs[i]).onClick += OnClickItem;
        }
        UIEventListener.Get(mPayPanelView._exit).onClick += OnClickExit;
        UIEventListener.Get(mPayPanelView._tab1.gameObject).onClick += OnClickTab1;
        UIEventListener.Get(mPayPanelView._tab2.gameObject).onClick += OnClickTab2;
        Instance = this;
        OnOpen();
    }

    public override void OnOpen()
    {
        // Added on every open and removed in OnClose, so each open and close pair leaves exactly
        // one listener.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateDiamond);
        SetBtn(1);
        base.OnOpen();
    }

    private void OnClickTab1(GameObject go)
    {
        SetBtn(1);
    }

    private void OnClickTab2(GameObject go)
    {
        SetBtn(2);
    }

    public void SetBtn(int tab)
    {
        mTab = tab;
        if (tab == 1)
        {
            mPayPanelView._tab1.spriteName = TextData.PayrmbDown;
        }
        else
        {
            mPayPanelView._tab1.spriteName = TextData.PayBtnUp;
        }
        if (tab == 2)
        {
            mPayPanelView._tab2.spriteName = TextData.PaygoodDown;
        }
        else
        {
            mPayPanelView._tab2.spriteName = TextData.PayBtnUp;
        }
        SetSVItem();
    }

    /// <summary>Fills the slots of the current tab again, after a charge for example.</summary>
    public void SetSVItem()
    {
        if (GlobalMessageHandler.ChargeInfoInit != null)
        {
            // A copy of the ids already charged. Without charge info the list is empty, so every
            // charge with a first bonus shows it.
            NowChargeInfo = new List<int>(GlobalMessageHandler.ChargeInfoInit.rechargeId);
        }
        else
        {
            NowChargeInfo = new List<int>();
        }
        UpdateDiamond(null);
        int count = 0;
        if (mTab == 1)
        {
            foreach (Charge charge in Singleton<ChargeManager>.Instance.GetAllCharge())
            {
                // Charge ids must be integer strings for this lookup. A charge with firstExtraGift
                // 60 and an unpaid id shows the first-charge text with 60. Once paid, it shows its
                // extraGift text instead, or nothing if extraGift is 0.
                bool first = !NowChargeInfo.Contains(int.Parse(charge.id)) && charge.firstExtraGift > 0;
                string extra = string.Empty;
                if (first)
                {
                    extra = string.Format(TextData.ChongZhiFirstTips, charge.firstExtraGift);
                }
                else if (charge.extraGift > 0)
                {
                    extra = string.Format(TextData.ChongZhiMoreGetTips, charge.extraGift);
                }
                // count is incremented after use, so the charges fill slots 0, 1, 2 and so on in
                // table order.
                SetItem(count++, charge.id, string.Format(TextData.ChongZhiTips, charge.diamond), charge.rmb, charge.icon, extra);
            }
        }
        else
        {
            foreach (MonthlyCard card in Singleton<MonthlyCardManager>.Instance.mDatas)
            {
                SetItem(count++, card.id, card.name, card.rmb, null, card.description);
            }
        }
        // Leftover slots are closed and their products cleared, so a click on one stops at the
        // null check.
        for (int i = count; i < mItems.Length; i++)
        {
            mItems[i].OnClose();
            mProducts[i] = null;
        }
        mPayPanelView._grid.Reposition();
    }

    private void SetItem(int index, string id, string name, float rmb, string icon, string extra)
    {
        // Items beyond the slot count are dropped without notice.
        if (index >= mItems.Length)
        {
            return;
        }
        mItems[index].OnOpen();
        if (icon != null)
        {
            mItems[index].SetIcon(icon);
        }
        // The phone takes prices in hundredths: the charges' table is in yuan, the cards' in
        // hundredths. The month card costs half until it was bought once, as on the card panel.
        int price = (int)rmb;
        if (mTab == 1)
        {
            // A 6 yuan charge becomes 600.
            price = (int)rmb * 100;
        }
        else if (id == "11" && !NowChargeInfo.Contains(11))
        {
            // A card 11 listed at 3000 is set to 1500 while 11 is not among the paid ids.
            price = (int)rmb / 2;
        }
        string text = name;
        // Extra text goes on a second line under the name.
        if (extra.Length > 0)
        {
            text = name + "\n" + extra;
        }
        // The price is shown back in yuan, so 600 shows as ¥6 and 1500 as ¥15.
        mItems[index].SetText(text, "¥" + price / 100f);
        PayData data = new PayData();
        data.productid = id;
        data.productname = name;
        data.productDes = name;
        data.price = price;
        mProducts[index] = data;
    }

    private void OnClickItem(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The slot is found by its object's index in mItemObjs, which is the same index its
        // product has in mProducts.
        PayData data = mProducts[System.Array.IndexOf(mItemObjs, go)];
        if (data == null)
        {
            return;
        }
        PlayerInfoManager player = Singleton<PlayerInfoManager>.Instance;
        // Sends the product with the player's diamond count, server id, role id, name, level and
        // vip level.
        AndroidPlatform._intance.Pay(data, (int)player.Diamond, GameConfig.serverID, "官方服务器", player.RoleId, player.Name, player.Level, player.Vip);
    }

    private void UpdateDiamond(object obj)
    {
        mPayPanelView._diamondLab.text = Singleton<PlayerInfoManager>.Instance.Diamond.ToString();
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_PayPanel);
    }

    public override void OnClose()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateDiamond);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Runs OnClose first so the diamond listener is removed even when the panel is destroyed
        // while open.
        OnClose();
        base.OnDestroy();
        mPayPanelView = null;
        Instance = null;
    }
}
