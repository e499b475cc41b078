/*
 * Recycling list built on NGUI's UIWrapContent. SetData stores the rows and the item proxies, and
 * a later enable runs InitItemGameObject, which opens only as many items as there are rows and
 * initialises the base wrap. UpdateItem then writes the row at each real index into the pooled
 * proxy at the given index.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeekWrap : UIWrapContent
{
    private int Count = 0;
    /// <summary>
    /// Number of pooled items expected; both loops index the proxy array up to this count, so it
    /// needs at least 9 entries.
    /// </summary>
    private int MaxSize = 9;

    public EveryWeekItemProxy[] mmailpreProxy;
    public List<string> mDatas;

    public bool mInit;

    public WeekWrap()
    {

    }

    public void InitItemGameObject(int InCount)
    {
        this.itemSize = 80;
        if (InCount < MaxSize)
        {
            for (int i = InCount; i < MaxSize; i++)
            {
                mmailpreProxy[i].mView.Close();
            }
            for (int j = 0; j < InCount; j++)
            {
                mmailpreProxy[j].mView.Open();
            }
        }else
        {
            for (int j = 0; j < MaxSize; j++)
            {
                mmailpreProxy[j].mView.Open();
            }
        }

        if (InCount > 0)
        {
            // Nothing is initialised for an empty list.
            base.Init(InCount-1);
        }
    }
    public void SetData(List<string> data, EveryWeekItemProxy[] proxys)
    {
        mDatas = data;
        mmailpreProxy = proxys;
        Count = mDatas.Count;
        mInit = true;
    }
    public void UpdateData(List<string> data)
    {
        mDatas = data;
        // For example, 12 rows set minIndex to -11.
        minIndex = -(mDatas.Count - 1);
        Count = mDatas.Count;
        base.WrapContent();
    }

    public void OnEnable()
    {
        // Nothing happens until SetData has supplied both the rows and the proxies.
        if (mDatas == null || mmailpreProxy == null)
        {
            return;
        }
        Count = mDatas.Count;
        InitItemGameObject(Count);
    }

    protected override void UpdateItem(int index, int realIndex)
    {
        // Indexes past the end of the data leave that item unchanged.
        if (realIndex >= Count)
        {
            return;
        }
        mmailpreProxy[index].SetData(mDatas[realIndex]);
    }
}
