/*
 * Recycling list for team chat rows built on UIWrapContent. SetData stores the message list and
 * item proxies. OnEnable, fired when the proxy toggles enabled, opens as many item views as there
 * are messages, up to MaxSize, closes the rest and inits the layout at 200 units per item.
 * UpdateItem hands the message at realIndex to the item at index.
 */
using Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamChatWrap : UIWrapContent
{
	private int Count;

	/// <summary>
	/// Number of pooled item views the wrap works with.
	/// </summary>
	private int MaxSize = 6;

	public ChatPreProxy[] mmailpreProxy;

	public List<GcChatMessageReceive> mDatas;

	/// <summary>
	/// Set by SetData; TeamChatProxy checks it to decide whether the wrap still needs its first
	/// SetData.
	/// </summary>
	public bool mInit;

	public TeamChatWrap()
	{
	}

	/// <summary>
	/// For example, InCount 3 closes items 3 to 5, opens 0 to 2 and calls Init(2). InCount 0 closes
	/// every item and skips Init.
	/// </summary>
	public void InitItemGameObject(int InCount)
	{
		this.itemSize = 200;
		if (InCount < this.MaxSize)
		{
			for (int i = InCount; i < this.MaxSize; i++)
			{
				this.mmailpreProxy[i].mView.Close();
			}
			for (int j = 0; j < InCount; j++)
			{
				this.mmailpreProxy[j].mView.Open();
			}
		}
		else
		{
			for (int k = 0; k < this.MaxSize; k++)
			{
				this.mmailpreProxy[k].mView.Open();
			}
		}
		if (InCount > 0)
		{
			this.Init(InCount - 1);
		}
	}

	public void SetData(List<GcChatMessageReceive> data, ChatPreProxy[] proxys)
	{
		this.mDatas = data;
		this.mmailpreProxy = proxys;
		this.Count = this.mDatas.Count;
		this.mInit = true;
	}

	public void UpdateData(List<GcChatMessageReceive> data)
	{
		this.mDatas = data;
		// Lets real indices run down to -(Count - 1); for example, 10 messages give -9.
		// WrapContent then re-lays the items.
		this.minIndex = -(this.mDatas.Count - 1);
		this.Count = this.mDatas.Count;
		this.WrapContent();
	}

	public void OnEnable()
	{
		if (this.mDatas == null || this.mmailpreProxy == null)
		{
			return;
		}
		this.Count = this.mDatas.Count;
		this.InitItemGameObject(this.Count);
	}

	protected override void UpdateItem(int index, int realIndex)
	{
		// Items whose real index is past the last message are left as they are.
		if (realIndex >= this.Count)
		{
			return;
		}
		this.mmailpreProxy[index].SetWordmData(this.mDatas[realIndex]);
	}
}
