/*
 * Binds a list of chat messages to a fixed pool of six bubble proxies within a scrolling wrap
 * content. SetData stores the data and the proxies but lays nothing out. OnEnable, or a later
 * UpdateData, does the layout, so SetData must come first. UpdateItem maps a pooled slot index to
 * a message index and fills that proxy.
 */
using FrameBase;
using System.Collections.Generic;
using Protocol;

public class SiLiaoWrap:UIWrapContent
{
    private int Count;
    public SiLiaoChatPreProxy[] mmailpreProxy;                       //聊天预制UI代理
    public List<GcChatMessageReceive> mDatas;
    public bool mInit;
    int MaxSize = 6;

    public void InitItemGameObject(int InCount)
    {
        // Each row is 200 units tall. With fewer than six messages, the unused proxies are closed
        // and the rest are opened.
        itemSize = 200;

        if (InCount < MaxSize)
        {
            for (int i = InCount; i < MaxSize; i++)
            {
                mmailpreProxy[i].mView.Close();
            }

            for (int i = 0; i < InCount; i++)
            {
                mmailpreProxy[i].mView.Open();
            }
        }
        else
        {
            for (int i = 0; i < MaxSize; i++)
            {
                mmailpreProxy[i].mView.Open();
            }
        }

        // With zero messages, no Init call is made.
        if (InCount > 0)
        {
            Init(InCount - 1);
        }
    }

    public void SetData(List<GcChatMessageReceive> data,SiLiaoChatPreProxy[] proxys)
    {
        mDatas = data;
        mmailpreProxy = proxys;

        Count = mDatas.Count;

        mInit = true;
    }

    public void UpdateData(List<GcChatMessageReceive> data)
    {
        mDatas = data;
        // With 10 messages, minIndex becomes -9.
        minIndex = -(mDatas.Count - 1);
        Count = mDatas.Count;
        WrapContent();
    }

    public void OnEnable()
    {
        if (mDatas == null || mmailpreProxy == null)
        {
            return ;
        }

        Count = mDatas.Count;

        InitItemGameObject(Count);
    }

    protected override void UpdateItem(int index, int realIndex)
    {
        // Slots past the end of the data keep their previous contents.
        if (realIndex >= Count)
            return;
   
        mmailpreProxy[index].SetData(mDatas[realIndex]);
    }
}
