/*
 * Counts the spare fragments when the panel opens, shows that count, and on confirm sends message
 * 1609 only if the count is above zero, otherwise showing a tip. The count is kept in mNum, which
 * only OnOpen sets; GetNumSP and the confirm check both read the value from the last opening. A
 * fragment is spare when its goods' first parameter names a dress that the player owns at that
 * dress's level or higher.
 */
using UnityEngine;
using FrameBase;

/// <summary>
/// The shop's exchange panel: fragments of dresses already owned at their top level are spare,
/// and each exchanges for one universal fragment (CgItemUniversalChip, 1609).
/// </summary>
public class exchangespProxy : BaseViewProxy
{
    private exchangespView mexchangespView;
    private int mNum;

    public override void OnInit(GameObject obj)
    {
        // The view is stored as the base mView and cast back so its typed fields can be reached
        // for the button handlers.
        mView = new exchangespView(obj);
        mexchangespView = mView as exchangespView;
        UIEventListener.Get(mexchangespView._sureBtn).onClick += OnClickSure;
        UIEventListener.Get(mexchangespView._close).onClick += OnClickClose;
    }

    public override void OnOpen()
    {
        mNum = 0;
        for (int i = 0; i < GlobalBagManager.BagSp.Count; i++)
        {
            // A goods whose first parameter matches no dress gives null and is skipped, so
            // non-dress items never add to the count.
            Dress dress = Singleton<DressDataManager>.Instance.GetDressID(Singleton<GoodsDataManager>.Instance.GetGoodParam1(GlobalBagManager.BagSp[i].goodsId));
            if (dress != null && IsTopLevel(dress))
            {
                // The whole stack's goodsCount is added, so 3 spare fragments of one dress add 3.
                mNum += GlobalBagManager.BagSp[i].goodsCount;
            }
        }
        mexchangespView._num.text = mNum + string.Empty;
        base.OnOpen();
    }

    bool IsTopLevel(Dress dress)
    {
        for (int i = 0; i < GlobalBagManager.DressList.Count; i++)
        {
            // With a table dress of level 5, an owned entry of the same id at level 5 or 6 passes,
            // and one at level 4 does not.
            if (GlobalBagManager.DressList[i].dressId == dress.id && GlobalBagManager.DressList[i].level >= dress.level)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>The universal fragments the last exchange gave.</summary>
    public int GetNumSP()
    {
        // After a send nothing here lowers mNum, so it holds the count from the last OnOpen until
        // the panel opens again.
        return mNum;
    }

    void OnClickSure(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        if (mNum <= 0)
        {
            TipsProxy.Instance.SetData(TextData.NotExchangeSp);
            return;
        }
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgItemUniversalChip>(1609);
    }

    void OnClickClose(GameObject go)
    {
        OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mexchangespView = null;
    }
}
