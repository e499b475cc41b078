/*
 * Binds one GoodsView slot. OnInit builds the view, and OnDestroy drops the reference to it.
 * SetData splits "id|count", loads the icon through ChectUpAltas and shows the name from
 * GoodsDataManager with the count written as "X" plus count.
 */
using FrameBase;
using UnityEngine;

/// <summary>
/// One goods slot (box contents, reward lists). SetData takes a goods id or "id|count".
/// </summary>
public class GoodsProxy : BaseViewProxy
{
    private GoodsView mGoodsView;

    public override void OnInit(GameObject obj)
    {
        mView = new GoodsView(obj);
        mGoodsView = mView as GoodsView;
    }

    public void SetData(string data)
    {
        string[] str = data.Split('|');
        ChectUpAltas.Intance.GetGoodTypeAltas(str[0], mGoodsView._icon);
        string num = string.Empty;
        // A bare id leaves the count label empty.
        if (str.Length > 1)
        {
            num = "X" + str[1];
        }
        SetText(Singleton<GoodsDataManager>.Instance.GetGoodsName(str[0]), num);
    }

    public void SetText(string name, string num)
    {
        mGoodsView._name.text = name;
        mGoodsView._num.text = num;
    }

    public void SetIcon(string spriteName)
    {
        mGoodsView._icon.spriteName = spriteName;
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mGoodsView = null;
    }
}
