/*
 * Drives one reward slot in an activity entry. OnInit builds the view, hooks the press event on
 * _qua and opens the slot. SetData then fills icon, count, frame and, for type-11 goods,
 * background and rank from a "goodId|count" string. Pressing and holding _qua shows the goods
 * popup through GoodShowProxy, and releasing hides it. SetData needs OnInit first, since it writes
 * through the view.
 */
using System;
using Protocol;
using UnityEngine;
using FrameBase;

public class ActivityGoodPreProxy : BaseViewProxy
{
    private ActivityGoodPreView mActivityGoodPreView;
    private ActivityGoodPreViewData mActivityGoodPreViewData;
    /// <summary>
    /// True between a press and its release, so each GoodShowProxy.SetData call is matched by one
    /// SetOver.
    /// </summary>
    private bool FirPress;
    private string GoodID;
    public ActivityGoodPreProxy()
	{

	}

    public override void OnInit(GameObject obj)
    {
        base.mView = new ActivityGoodPreView(obj);
        mActivityGoodPreView = base.mView as ActivityGoodPreView;
        UIEventListener.Get(mActivityGoodPreView._qua.gameObject).onPress += OnPressIcon;
        OnOpen();
    }

    void OnPressIcon(GameObject go, bool press)
    {
        if (press == true && FirPress == false)
        {
            FirPress = true;
            GoodShowProxy.Instance.SetData(GoodID);
        }

        if (press == false && FirPress == true)
        {
            FirPress = false;
            GoodShowProxy.Instance.SetOver();
        }
    }

    /// <summary>
    /// Example: "1001|5" gives GoodID "1001" and label "X5". A string with no '|' throws when
    /// strs[1] is read.
    /// </summary>
    public void SetData(string data)
    {
        string[] strs = data.Split('|');
        GoodID = strs[0];
        mActivityGoodPreView._qua.spriteName = GetGrameQuality(GoodsDataManager.Instance.GetGoodsQuality(strs[0]).ToString());
        ChectUpAltas.Intance.GetGoodTypeAltas(strs[0], mActivityGoodPreView._icon);
        mActivityGoodPreView._lab.text = "X" + strs[1];
        // Goods of type 11 show _iconbg with the item's param4 sprite and set a rank sprite. Other
        // types hide _iconbg.
        if (GoodsDataManager.Instance.GetGoodsType(GoodID) == 11)
        {
            mActivityGoodPreView._iconbg.gameObject.SetActive(true);
            mActivityGoodPreView._iconbg.spriteName = GoodsDataManager.Instance.GetGoodParam4(GoodID);
            mActivityGoodPreView._rank.spriteName = GetRuneRank(GoodID);
        }
        else
        {
            mActivityGoodPreView._iconbg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Item levels 1 through 6 map to the six rune grade sprite names. Any other level gives an
    /// empty name.
    /// </summary>
    string GetRuneRank( string id )
    {
        int stone = GoodsDataManager.Instance.GetGoodItemLv(id);
        if (stone == 1)
            return TextData.RuneGrade1;
        else if(stone == 2)
            return TextData.RuneGrade2;
        else if (stone == 3)
            return TextData.RuneGrade3;
        else if (stone == 4)
            return TextData.RuneGrade4;
        else if (stone == 5)
            return TextData.RuneGrade5;
        else if (stone == 6)
            return TextData.RuneGrade6;

        return string.Empty;
    }

 

    /// <summary>
    /// Quality "3" to "5" get their own frame sprites. "1", "2" and any other value use the Spr2
    /// frame.
    /// </summary>
    string GetGrameQuality(string id)
    {
        if (id == "1")
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (id == "2")
        {
            return TextData.GetAwardFrameSpr2;
        }
        else if (id == "3")
        {
            return TextData.GetAwardFrameSpr3;
        }
        else if (id == "4")
        {
            return TextData.GetAwardFrameSpr4;
        }
        else if (id == "5")
        {
            return TextData.GetAwardFrameSpr5;
        }

        return TextData.GetAwardFrameSpr2;
    }

    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mActivityGoodPreView = null;
        mActivityGoodPreViewData = null;
    }
}
