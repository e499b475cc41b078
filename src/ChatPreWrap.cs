/*
 * Recycles a fixed pool of up to six ChatPreProxy rows over a list of chat messages, using the
 * UIWrapContent scrolling base. SetData supplies the messages and proxies and has to come before
 * OnEnable does anything. UpdateItem binds a message to a recycled row.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;

public class ChatPreWrap : UIWrapContent {

    private int Count = 0;

    /** 代理列表 */
    public ChatPreProxy[] mmailpreProxy;
    public List<GcChatMessageReceive> mDatas;
	public bool mInit =false;

	private int MaxSize=6;

	/** 初始化列表 */
	public void InitItemGameObject(int InCount)
	{
		itemSize = 200;

		// Only as many rows as there are messages are opened; the rest of the six are closed.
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

		if(InCount > 0)
		{
			Init(InCount-1);	
		}
	}

	public void SetData(List<GcChatMessageReceive> data,ChatPreProxy[] proxys)
	{
        mDatas = data;
		mmailpreProxy = proxys;
		Count = mDatas.Count;
		mInit = true;
	}


    public void UpdateData(List<GcChatMessageReceive> data)
    {
        mDatas = data;
        // A negative minimum index lets the list scroll back across every message: 10 messages
        // give -9.
        minIndex = -(mDatas.Count - 1);
        Count = mDatas.Count;
        WrapContent();
    }

    public void OnEnable()
    {
        if (mDatas == null || mmailpreProxy == null)
            return;
        Count = mDatas.Count;
		InitItemGameObject (Count); 
    }

    protected override void UpdateItem(int index, int realIndex)
    {
        if (realIndex >= Count)
            return;
		mmailpreProxy[index].SetWordmData(mDatas[realIndex]);
    }
}
