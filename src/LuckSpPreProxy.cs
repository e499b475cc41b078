using UnityEngine;
using FrameBase;

/// <summary>One reward of an opened box: it shows the goods and slides from the box to its place.</summary>
public class LuckSpPreProxy : BaseViewProxy
{
    private LuckSpPreView mLuckSpPreView;

    public override void OnInit(GameObject obj)
    {
        mView = new LuckSpPreView(obj);
        mLuckSpPreView = mView as LuckSpPreView;
    }

    public void SetData(string goodsId, int count, Vector3 pos)
    {
        OnOpen();
        ChectUpAltas.Intance.GetGoodTypeAltas(goodsId, mLuckSpPreView._icon);
        mLuckSpPreView._name.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(goodsId);
        mLuckSpPreView._num.text = "X" + count;
        mLuckSpPreView._tween.from = Vector3.zero;
        mLuckSpPreView._tween.to = pos;
        mLuckSpPreView._tween.ResetToBeginning();
        mLuckSpPreView._tween.PlayForward();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mLuckSpPreView = null;
    }
}
