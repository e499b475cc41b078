/*
 * One emotion icon in a face picker. SetData stores the Emotion and shows its sprite, named
 * Assert_InitFrame. A click dispatches Action_FaceClickBack with that emotion, or with null if
 * SetData has not been called.
 */
using FrameBase;
using UnityEngine;

public class faceItemProxy : BaseViewProxy
{
	private faceItemView mfaceItemView;

	private faceItemViewData mfaceItemViewData;

	private Emotion mData;

	public faceItemProxy()
	{
	}

	public override void OnInit(GameObject obj)
	{
		this.mView = new faceItemView(obj);
		this.mfaceItemView = (this.mView as faceItemView);
		UIEventListener.Get(this.mfaceItemView._this.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickThis);
		this.OnOpen();
	}

	public void SetData(Emotion spr)
	{
		this.mData = spr;
		this.mfaceItemView._this.spriteName = spr.Assert + "_" + spr.InitFrame;
	}

	public override void OnOpen()
	{
		base.OnOpen();
	}

	private void OnClickThis(GameObject go)
	{
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_FaceClickBack, this.mData);
	}

	public override void OnClose()
	{
		base.OnClose();
	}

	public override void OnDestroy()
	{
		base.OnDestroy();
		this.mfaceItemView = null;
		this.mfaceItemViewData = null;
	}
}
