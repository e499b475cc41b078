/*
 * One row of the recycled list. SetData fills its label by taking a server text template and
 * replacing {0}, {1} and {2} with the three comma-separated parts of the row string.
 */
using UnityEngine;
using FrameBase;
using System;

public class EveryWeekItemProxy : BaseViewProxy
{
    private EveryWeekItemView mEveryWeekItemView;
    private EveryWeekItemViewData mEveryWeekItemViewData;

    private string Key = string.Empty;
    public EveryWeekItemProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new EveryWeekItemView(obj);
        mEveryWeekItemView = mView as EveryWeekItemView;

        // Server text key for the row template.
        Key = "keyNotice119";

        OnOpen();
    }

    public void SetData(string str)
    {
        // The input needs at least three comma-separated parts, or strs[2] is out of range. For
        // example, "A,B,C" fills {0} with A and {1} with B, each wrapped in NGUI color tags, and
        // {2} with plain C.
        string[] strs = str.Split(',');
        mEveryWeekItemView._des.text = Singleton<KeyServerDataManager>.Instance.GetContentByID(Key).Replace("{0}", "[81deffff]" + strs[0] + "[-]").Replace("{1}", "[1bde16ff]" + strs[1] + "[-]").Replace("{2}", strs[2]);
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
        mEveryWeekItemView = null;
        mEveryWeekItemViewData = null;
    }
}
