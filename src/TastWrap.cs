/*
 * Binds the daily task rows to their missions. SetData must be called before the object is
 * enabled; OnEnable then opens rows that have a mission, closes the rest, and hands the wrap
 * content the last mission index. UpdateItem fills a row from the mission at its real index.
 */
using System.Collections.Generic;
using Protocol;

/// <summary>
/// Wrap content of the daily task rows: the rows (TastPreProxy) show the missions in order.
/// </summary>
public class TastWrap : UIWrapContent
{
    private List<PsMission> mDatas;
    private List<TastPreProxy> mItems;

    public void SetData(List<PsMission> data, List<TastPreProxy> items)
    {
        mDatas = data;
        mItems = items;
    }

    public void OnEnable()
    {
        if (mDatas == null || mItems == null)
        {
            return;
        }
        for (int i = 0; i < mItems.Count; i++)
        {
            if (i < mDatas.Count)
            {
                mItems[i].OnOpen();
            }
            else
            {
                mItems[i].OnClose();
            }
        }
        if (mDatas.Count > 0)
        {
            Init(mDatas.Count - 1);
        }
    }

    protected override void UpdateItem(int index, int realIndex)
    {
        // Indices past either list are skipped, so extra rows or short data leave rows unchanged.
        if (index < mItems.Count && realIndex < mDatas.Count)
        {
            mItems[index].SetData(mDatas[realIndex]);
        }
    }
}
