/*
 * Shows one stat row. SetData joins an id and a value with a bar and has RuneDataContrast turn
 * that into a display string. It then splits the result into the name and value labels.
 */
using System;
using FrameBase;
using UnityEngine;

public class SingleDataProxy : BaseViewProxy
{
	private SingleDataView mSingleDataView;

	private SingleDataViewData mSingleDataViewData;

	private string ifData;

	public override void OnInit(GameObject obj)
	{
		mView = new SingleDataView(obj);
		this.mSingleDataView = (mView as SingleDataView);
		this.OnOpen();
	}

	/// <summary>
	/// For id 5 and value 12.5 it sends "5|12.5". A returned "A|B" puts A in _name and B in _value,
	/// and a result with no bar makes the second index throw.
	/// </summary>
	public void SetData(string id, float Numvalue)
	{
		string @string = id + "|" + Numvalue;
		this.ifData = RuneDataContrast.GetPropertyByID(@string, true);
		this.mSingleDataView._name.text = this.ifData.Split('|')[0];
		this.mSingleDataView._value.text = this.ifData.Split('|')[1];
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
		base.OnDestroy();
		this.mSingleDataView = (null);
		this.mSingleDataViewData = (null);
	}
}
