/*
 * Recycles the six row proxies over the friend list. SetData only stores references. OnEnable,
 * triggered when the owner toggles enabled, recounts the data, opens one row per friend up to six,
 * closes the rest, and initialises the base wrap. UpdateItem binds data to a recycled row and asks
 * for the next page of friends at the end of a full page.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

public class MatchingFriendWrap : UIWrapContentOld
{
    private int Count;
    private MatchingFriendItemProxy[] mMatchingFriendItems;
    private List<PsFriendInfo> mDatas;

    private int MaxSize = 6;
    private bool CanSendJudge = true;

    public MatchingFriendWrap()
    {
    }

    public void InitItemGameObject(int InCount)
    {
        itemSize = 120;
        if (InCount < MaxSize)
        {
            for (int i = InCount; i < MaxSize; i++)
            {
                mMatchingFriendItems[i].mView.Close();
            }

            for (int i = 0; i < InCount; i++)
            {
                mMatchingFriendItems[i].mView.Open();
            }
        }
        else
        {
            for (int i = 0; i < MaxSize; i++)
            {
                mMatchingFriendItems[i].mView.Open();
            }
        }

        // Init receives the last data index, so 8 friends open all 6 rows and call Init(7). With
        // no friends, Init is skipped.
        if (InCount > 0)
        {
            this.Init((InCount - 1));
        }
    }


    public void SetData(List<PsFriendInfo> data, MatchingFriendItemProxy[] proxys)
    {
        mDatas               = data;
        mMatchingFriendItems = proxys;
    }


    private void OnEnable()
    {
        // Returns until SetData has supplied the proxies, so an enable before the first bind does
        // nothing.
        if (mMatchingFriendItems == null)
        {
            return;
        }

        if (mDatas == null)
        {
            Count = 0;
        }
        else
        {
            Count = mDatas.Count;
        }

        CanSendJudge = true;
        InitItemGameObject(Count);
    }

    protected override void UpdateItem(int index, int realIndex)
    {
        if (realIndex >= Count)
        {
            return;
        }

        // With Count 40, reaching index 39 requests items 40 to 59. CanSendJudge then blocks
        // repeats until the next OnEnable.
        if (realIndex == (Count - 1) && CanSendJudge)
        {
            if (Count % 20 == 0)
            {
                CanSendJudge = false;
                Singleton<NetMessageSendManager>.Instance.SendFriendFocusList(true, Count, (Count + 19));
            }
        }

        mMatchingFriendItems[index].SetData(mDatas[realIndex]);
    }
}
