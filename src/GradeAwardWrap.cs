/*
 * Drives a recycled scroll list of season grade award rows. SetData supplies the row strings and a
 * fixed pool of item proxies, and OnEnable sizes the visible pool to the row count. UpdateItem
 * then fills each pooled slot with the row at its real index.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;

public class GradeAwardWrap : UIWrapContentOld
{
	private int Count;

	private SeasonGradeAwardPreProxy[] mSeasonGrade;

	public List<string> mDatas;

	private int MaxSize = 7;

	public bool GoOnSend = true;

	/// <summary>
	/// Opens only as many pooled items as there are rows, capped at MaxSize. With 3 rows, items 3
	/// to 6 close and 0 to 2 open. Init is skipped when there are no rows.
	/// </summary>
	public void InitItemGameObject(int InCount)
	{
		itemSize = 300;
		if (InCount < MaxSize)
		{
			for (int i = InCount; i < MaxSize; i++)
			{
				mSeasonGrade[i].mView.Close();
			}
			for (int j = 0; j < InCount; j++)
			{
				mSeasonGrade[j].mView.Open();
			}
		}
		else
		{
			for (int k = 0; k < MaxSize; k++)
			{
				mSeasonGrade[k].mView.Open();
			}
		}
		if (InCount > 0)
		{
			Init(InCount - 1);
		}
	}

	public void SetData(List<string> data, SeasonGradeAwardPreProxy[] proxys)
	{
		this.mDatas = data;
		this.mSeasonGrade = proxys;
	}

	public void OnEnable()
	{
		if (this.mDatas != null && this.mSeasonGrade != null)
		{
			Count = this.mDatas.Count;
			InitItemGameObject(Count);
		}
	}

	/// <summary>
	/// index picks the pooled item and realIndex the data row; a realIndex at or past Count leaves
	/// the item untouched.
	/// </summary>
	protected override void UpdateItem(int index, int realIndex)
	{
		if (realIndex < Count)
		{
			mSeasonGrade[index].SetData(mDatas[realIndex], realIndex);
		}
	}
}
