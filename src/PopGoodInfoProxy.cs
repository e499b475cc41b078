/*
 * Fills a detail pop-up for one dress. It shows the name and icon, the player's owned level of the
 * dress found in the bag, and a button label chosen from that level and the dress's own level. It
 * also shows a held/needed fragment count and a rank tip. SetData must run before the button is
 * clicked, since the click relies on the dress and flag that SetData stores. A permitted click
 * closes the pop-up and dispatches the dress through EventManager; any other click does nothing.
 */
using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// The shop's detail pop-up for a dress got with fragments or upgraded: the fragments held and
/// needed for the next level, and a button that hands the dress back to the shop to exchange or
/// upgrade it (Action_ShopPopBuyPanel).
/// </summary>
public class PopGoodInfoProxy : BaseViewProxy
{
    private PopGoodInfoView mPopGoodInfoView;
    private Dress mData;
    /// <summary>
    /// Set by SetData: true when the dress is not owned, or when it is owned below data.level.
    /// </summary>
    private bool mCanBuy;

    public override void OnInit(GameObject obj)
    {
        mView = new PopGoodInfoView(obj);
        mPopGoodInfoView = mView as PopGoodInfoView;
        UIEventListener.Get(mPopGoodInfoView._btn).onClick += OnClickBtn;
        UIEventListener.Get(mPopGoodInfoView._close).onClick += OnClickClose;
    }

    public void SetData(Dress data)
    {
        mData = data;
        mPopGoodInfoView._name.text = data.name;
        mPopGoodInfoView._icon.spriteName = data.icon;
        int level = 0;
        // Scans the whole list, so if a dress id appears more than once, the last match's level
        // wins; 0 means the dress is not owned.
        for (int i = 0; i < GlobalBagManager.DressList.Count; i++)
        {
            if (GlobalBagManager.DressList[i].dressId == data.id)
            {
                level = GlobalBagManager.DressList[i].level;
            }
        }
        // For example, owning level 3 of a level-5 dress gives true, while owning level 5 gives
        // false.
        mCanBuy = level == 0 || level < data.level;
        // Covers an owned dress whose own level is at most 1. For example, owning level 1 with
        // data.level 1 makes mCanBuy false and shows this label.
        if (level > 0 && data.level <= 1)
        {
            mPopGoodInfoView._btnLab.text = TextData.ShopNoRankGood;
        }
        else if (!mCanBuy)
        {
            mPopGoodInfoView._btnLab.text = TextData.ShopFullRank;
        }
        else
        {
            if (level == 0)
            {
                mPopGoodInfoView._btnLab.text = TextData.ShopPreDH;
            }
            else
            {
                mPopGoodInfoView._btnLab.text = TextData.ShopPreUp;
            }
        }
        // obtainParam holds "fragmentId|count" per level, ';' between; the last one serves the rest.
        mPopGoodInfoView._spNum.text = string.Empty;
        if (data.obtainType == 2 && !string.IsNullOrEmpty(data.obtainParam))
        {
            string[] levels = data.obtainParam.Split(';');
            // For example, with "a|10;a|20;a|30", level 0 uses "a|10", while level 5 takes
            // Mathf.Min(5, 2) and uses "a|30". Holding 7 of "a" then shows "7/30".
            string[] need = levels[Mathf.Min(level, levels.Length - 1)].Split('|');
            mPopGoodInfoView._spNum.text = GetSpNum(need[0]) + "/" + need[1];
        }
        string tip;
        if (data.level == 5)
        {
            tip = TextData.FiveRankLab;
        }
        else if (data.level == 3)
        {
            tip = TextData.ThreeRankLab;
        }
        else
        {
            tip = string.Empty;
        }
        if (!string.IsNullOrEmpty(data.universalChip))
        {
            // Takes the count from the first "id|count" entry of universalChip and puts it in
            // place of every underscore in UsingMax.
            tip += TextData.UsingMax.Replace("_", data.universalChip.Split(';')[0].Split('|')[1]);
        }
        mPopGoodInfoView._tip.text = tip;
    }

    /// <summary>
    /// Returns the count of the first bag fragment entry whose goods id matches, or 0 when there is
    /// none.
    /// </summary>
    int GetSpNum(string goodsId)
    {
        for (int i = 0; i < GlobalBagManager.BagSp.Count; i++)
        {
            if (GlobalBagManager.BagSp[i].goodsId == goodsId)
            {
                return GlobalBagManager.BagSp[i].goodsCount;
            }
        }
        return 0;
    }

    void OnClickBtn(GameObject go)
    {
        // A refused click returns before the button sound plays.
        if (!mCanBuy)
        {
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Closes before dispatching, so the pop-up is already hidden when listeners run.
        OnClose();
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ShopPopBuyPanel, mData);
    }

    void OnClickClose(GameObject go)
    {
        OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mPopGoodInfoView = null;
    }
}
