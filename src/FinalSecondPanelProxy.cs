using FrameBase;
using UnityEngine;

/// <summary>The result's rewards panel: its goods show once the pop-up over it closes.</summary>
public class FinalSecondPanelProxy : BaseViewProxy
{
    private GameObject mGoods;

    public override void OnInit(GameObject obj)
    {
        mView = new BaseScriptView(obj);
        mGoods = mView._viewSkin.GetSingleProperty("_goods") as GameObject;
        OnOpen();
    }

    public void ChectTweenGood()
    {
        mGoods.SetActive(true);
    }
}
