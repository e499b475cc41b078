/*
 * Shows a rune property preview. SetData joins the id and value as "id|value" (for example
 * "7|1.5"), gets text from RuneDataContrast, and splits that text on '|' into name and
 * description.
 */
using FrameBase;
using UnityEngine;
using Protocol;

public class RuneDataPreProxy : BaseViewProxy
{
	private RuneDataPreView mRuneDataPreView;
	private string ifData;
	public override void OnInit(GameObject obj)
	{
		mView = new RuneDataPreView(obj);
		mRuneDataPreView = mView as RuneDataPreView;
		OnOpen();
	}

	public void SetData(string id , float Numvalue)
	{
		string comeData = id + "|" + Numvalue;
		// The returned string needs at least one '|', or index 1 is out of range.
		ifData = RuneDataContrast.GetPropertyByID(comeData , true);
		mRuneDataPreView._name.text = ifData.Split('|')[0];
		mRuneDataPreView._des.text = ifData.Split('|')[1];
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
		OnClose();
		base.OnDestroy();
		mRuneDataPreView = null;
	}
}
