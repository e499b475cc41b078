/*
 * Shows the detail popup for one rune and hands its button presses to NewFabricationProxy. OnInit
 * builds the view, wires the exit, change and teardown buttons, then calls OnOpen, which makes
 * those three buttons visible again. SetData must be called with a dress ID before anything is
 * shown. It resolves the goods record through DressDataManager and GoodsDataManager, then fills
 * the grade sprite, icon, name, rank and up to two property rows.
 */
using UnityEngine;

public class ClickRuneInfoProxy : FrameBase.BaseViewProxy
{
    ClickRuneInfoView mClickRuneInfoView;
    private ClickRuneInfoViewData mClickRuneInfoViewData
        ;
    private string DressID;
    private string Ids;

    /// <summary>
    /// Item level of the last rune shown; stays -1 until SetInfo runs.
    /// </summary>
    private int LV = -1;


    public override void OnInit(GameObject obj)
    {
        mView = new ClickRuneInfoView(obj);
        mClickRuneInfoView = mView as ClickRuneInfoView;

        UIEventListener.Get(mClickRuneInfoView._exit).onClick = OnClcikExit;
        UIEventListener.Get(mClickRuneInfoView._changebtn).onClick = OnClcikchangebtn;
        UIEventListener.Get(mClickRuneInfoView._teardownbtn).onClick = OnClcikteardownbtn;
        OnOpen();
    }

    /// <summary>
    /// Exit passes false to UpDataRuneInfo and 0 to SetClick. Teardown passes true, so the two
    /// buttons differ only in that flag.
    /// </summary>
    void OnClcikExit(GameObject go)
    {
        NewFabricationProxy.Instance.UpDataRuneInfo(false);
        NewFabricationProxy.Instance.SetClick(0);
    }

    /// <summary>
    /// Hides all three buttons while the change tween plays; they come back only when OnOpen runs
    /// again.
    /// </summary>
    void OnClcikchangebtn(GameObject go)
    {
        mClickRuneInfoView._exit.SetActive(false);
        mClickRuneInfoView._changebtn.SetActive(false);
        mClickRuneInfoView._teardownbtn.SetActive(false);
        NewFabricationProxy.Instance.PlayeTweenChnage(true);
    }

    void OnClcikteardownbtn(GameObject go)
    {
        NewFabricationProxy.Instance.UpDataRuneInfo(true);
    }

    /// <summary>
    /// Refreshes at once, so OnInit must already have built the view.
    /// </summary>
    public void SetData(string dressid, string id)
    {
        DressID = dressid;
        Ids = id;
        SetInfo();
    }

    void SetInfo()
    {
        Goods temp = FrameBase.Singleton<GoodsDataManager>.Instance.GetGoodsID(FrameBase.Singleton<DressDataManager>.Instance.GetAssetByID(DressID));

        LV = (int)temp.itemLevel;
        // Only levels 1 to 6 set a grade sprite; any other level leaves _lv showing the previous
        // rune's sprite.
        if (LV == 1)
        {
            mClickRuneInfoView._lv.spriteName = TextData.RuneGrade1;
        }
        else if (LV == 2)
        {
            mClickRuneInfoView._lv.spriteName = TextData.RuneGrade2;
        }
        else if (LV == 3)
        {
            mClickRuneInfoView._lv.spriteName = TextData.RuneGrade3;
        }
        else if (LV == 4)
        {
            mClickRuneInfoView._lv.spriteName = TextData.RuneGrade4;
        }
        else if (LV == 5)
        {
            mClickRuneInfoView._lv.spriteName = TextData.RuneGrade5;
        }
        else if (LV == 6)
        {
            mClickRuneInfoView._lv.spriteName = TextData.RuneGrade6;
        }

        mClickRuneInfoView._icon.spriteName = temp.Icon;
        mClickRuneInfoView._iconbg.spriteName = temp.param4;
        // The name must contain '·'. The part before it becomes the name and the part after it the
        // rank, so "A·B" gives "A" and "B". Without '·', reading index [1] throws.
        mClickRuneInfoView._name.text = temp.name.Split('·')[0];
        mClickRuneInfoView._rank.text = temp.name.Split('·')[1];


        //属性设置
        int c = RunePanelProxy.MyRuneItems.Count;
        for (int i = 0; i < c; i++)
        {
            // Every match rewrites the same labels, so the last match wins. With no match, the
            // property rows keep their old text.
            if (RunePanelProxy.MyRuneItems[i].id == temp.id)
            {
                Goods temRune = RunePanelProxy.MyRuneItems[i];
                // param2 holds one or two property IDs separated by ';'; "p1;p2" fills both rows.
                // Each GetPropertyByID result is split on '|' into a description and a value.
                string[] stradd = RunePanelProxy.MyRuneItems[i].param2.Split(';');
                string strTemp = string.Empty;
                if (stradd.Length == 1)
                {
                    mClickRuneInfoView._SX2des.gameObject.SetActive(false);
                    strTemp = RuneDataContrast.GetPropertyByID(stradd[0], true);
                    mClickRuneInfoView._SX1des.text = strTemp.Split('|')[0];
                    mClickRuneInfoView._SX1value.text = strTemp.Split('|')[1];
                }
                else if (stradd.Length == 2)
                {
                    mClickRuneInfoView._SX2des.gameObject.SetActive(true);
                    strTemp = RuneDataContrast.GetPropertyByID(stradd[0], true);
                    mClickRuneInfoView._SX1des.text = strTemp.Split('|')[0];
                    mClickRuneInfoView._SX1value.text = strTemp.Split('|')[1];
                    strTemp = RuneDataContrast.GetPropertyByID(stradd[1], true);
                    mClickRuneInfoView._SX2des.text = strTemp.Split('|')[0];
                    mClickRuneInfoView._SX2value.text = strTemp.Split('|')[1];
                }
                else
                {
                    Debug.LogError(RunePanelProxy.MyRuneItems[i].id + "没有Param2?");
                }
            }
        }
    }

    public override void OnOpen()
    {

        mClickRuneInfoView._exit.SetActive(true);
        mClickRuneInfoView._changebtn.SetActive(true);
        mClickRuneInfoView._teardownbtn.SetActive(true);

        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Runs OnClose before the base teardown, and only then drops the view references.
        OnClose();
        base.OnDestroy();
        mClickRuneInfoView = null;
        mClickRuneInfoViewData = null;
    }
}
