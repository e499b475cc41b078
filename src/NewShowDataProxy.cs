/*
 * Manages a scrolling list of stat rows. On init it wraps every child of the grid in a
 * SingleDataProxy kept in AllDatas. SetData updates the count label and resets the scroll view,
 * and OnDestroy tears down each row.
 */
using FrameBase;
using UnityEngine;

public class NewShowDataProxy : BaseViewProxy
{
	private NewShowDataView mNewShowDataView;

	private NewShowDataViewData mNewShowDataViewData;

	public SingleDataProxy[] AllDatas;

	public override void OnInit(GameObject obj)
	{
		mView = new NewShowDataView(obj);
		this.mNewShowDataView = (mView as NewShowDataView);
		// The array size follows the grid's children at init; children added later get no proxy.
		int childCount = this.mNewShowDataView._grid.childCount;
		AllDatas = new SingleDataProxy[childCount];
		for (int i = 0; i < childCount; i++)
		{
			var single = new SingleDataProxy();
			single.OnInit(this.mNewShowDataView._grid.GetChild(i).gameObject);
			AllDatas[i] = single;
		}
		this.OnOpen();
	}

	/// <summary>
	/// Num is shown as plain text, and the scroll position is reset each time the count changes.
	/// </summary>
	public void SetData(int Num)
	{
		this.mNewShowDataView._Num.text = Num + string.Empty;
		this.mNewShowDataView._sv.ResetPosition();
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
		this.OnClose();
		// Each row is destroyed and cleared before base teardown releases the view.
		for (int i = 0; i < AllDatas.Length; i++)
		{
			AllDatas[i].OnDestroy();
			AllDatas[i] = null;
		}
		AllDatas = null;
		base.OnDestroy();
		this.mNewShowDataView = (null);
		this.mNewShowDataViewData = (null);
	}
}
