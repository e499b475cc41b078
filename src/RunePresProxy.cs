/*
 * Drives one rune slot on a rune page. SetRunepreID sets the slot's position, type and lock text.
 * SetData marks the slot as unlocked or locked, and a held rune has its icon, name and level
 * looked up. A click dispatches the slot's details when it is unlocked, or only its position when
 * it is locked. Two effects load asynchronously: SetClick shows one on the selected unlocked slot,
 * and SetLock flashes the other for one second. While open, the slot listens for
 * Action_RunePreClick and treats a matching rune ID as a click on itself.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;
using Protocol;

public class RunePresProxy : BaseViewProxy
{
	private RunePresView mRunePresView;
	private GameObject ClickEffect;
	private GameObject BeLockEffect;
	/// <summary>
	/// Stays -1 until GetRuneDressID finds the held rune.
	/// </summary>
	private int LV = -1;
	public bool IsDeblocking = false;
	public int RunePage = 0;
	public string HaveRune = null;
	private string DressID = null;
	private string Name;
	public int Local;
	public int Type;
	/// <summary>
	/// Reused on every dispatch; its fields are overwritten just before Action_ClickRunePre is
	/// sent.
	/// </summary>
	private RunePre RunePreInf;
	public override void OnInit(GameObject obj)
	{
		mView = new RunePresView(obj);
		mRunePresView = mView as RunePresView;
		UIEventListener.Get(mRunePresView._bg).onClick += OnClickThis;
		// Both effects go under _bg. The callbacks read data[0] as the parent Transform and
		// data[1] as the renderer offset, matching the last two arguments here.
		ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect026" , LoadType.Type_UnFightEffect , LoadEffect1 , TextData.Asset_Prefab , mRunePresView._bg.gameObject.transform , 1);
		ResourceManager.Instance.NewLoadResourcesAsync("Q_Effect027" , LoadType.Type_UnFightEffect , LoadEffect2 , TextData.Asset_Prefab , mRunePresView._bg.gameObject.transform , 1);
		OnOpen();
	}

	/// <summary>
	/// Instantiates the click effect under the parent and resets its position and scale. It then
	/// gives each direct child a UIEffectQueue tied to the parent widget with the given offset. The
	/// effect starts hidden.
	/// </summary>
	private void LoadEffect2(UnityEngine.Object obj, params object[]data)
	{
		Transform parent = data[0] as Transform;
		ClickEffect = GameObject.Instantiate(obj) as GameObject;
		Transform temp = ClickEffect.transform;
		temp.SetParent(parent.transform);
		temp.localPosition = CommonUtil.V3Zero;
		temp.localScale = CommonUtil.V3One;
		int mLength = temp.childCount;
		Transform obj1;
		UIEffectQueue queue;
		int rendererOffset = (int)data[1];
		for(int i = 0 ; i < mLength ; i ++ )
		{
			obj1 = temp.GetChild(i);
			queue = obj1.gameObject.AddComponent<UIEffectQueue>();
			queue.basewidget = parent.gameObject;
			queue.rendererOffset = rendererOffset;
		}
		ClickEffect.SetActive(false);
	}

	/// <summary>
	/// Same steps as LoadEffect2, but for the unlock effect.
	/// </summary>
	private void LoadEffect1(UnityEngine.Object obj, params object[]data)
	{
		Transform parent = data[0] as Transform;
		BeLockEffect = GameObject.Instantiate(obj) as GameObject;
		Transform temp = BeLockEffect.transform;
		temp.SetParent(parent.transform);
		temp.localPosition = CommonUtil.V3Zero;
		temp.localScale = CommonUtil.V3One;
		int mLength = temp.childCount;
		Transform obj1;
		UIEffectQueue queue;
		int rendererOffset = (int)data[1];
		for(int i = 0 ; i < mLength ; i ++ )
		{
			obj1 = temp.GetChild(i);
			queue = obj1.gameObject.AddComponent<UIEffectQueue>();
			queue.basewidget = parent.gameObject;
			queue.rendererOffset = rendererOffset;
		}
		BeLockEffect.SetActive(false);
	}

	/// <summary>
	/// Acts only on the slot at this position. It removes the held rune from the dressed list,
	/// empties the slot, then sends a click so that listeners get the emptied slot.
	/// </summary>
	public void SetNullRune(int local)
	{
		if(local == Local)
		{
			if(GlobalBagManager.DressingRuneList.Contains(HaveRune))
			{
				GlobalBagManager.DressingRuneList.Remove(HaveRune);
			}
			SetData(true , string.Empty);
			OnClickThis(null);
			
		}
		
	}
	
	private void OnClickThis(GameObject go=null)
	{
		if(IsDeblocking)
		{
			RunePreInf.id = HaveRune;
			RunePreInf.type = Type;
			RunePreInf.loacl = Local;
			RunePreInf.name = Name;
			RunePreInf.dressid = DressID;
			RunePreInf.Lv = LV;
			EventManager.Instance.DispachEvent(GameEventDefine.Action_ClickRunePre , RunePreInf);
		}
		else
		{
			EventManager.Instance.DispachEvent(GameEventDefine.Action_RunePosBeforeDeblock , Local);
		}
	}

	/// <summary>
	/// Event callback: a click on this slot is simulated only when the event's ID equals the held
	/// rune.
	/// </summary>
	private void ClickOBJ(object obj)
	{
		string id = obj.ToString();
		if(id == HaveRune )
		{
			OnClickThis();
		}
	}

	/// <summary>
	/// Does nothing until the click effect has loaded. The effect shows only on the slot matching
	/// local, and only when that slot is unlocked.
	/// </summary>
	public void SetClick(int local)
	{
		if(ClickEffect == null)
		{
			return;
		}
		if(local == Local)
		{
			if(IsDeblocking)
			{
				ClickEffect.SetActive (true);
			}
			else
			{
				ClickEffect.SetActive (false);
			}
		}
		else
		{
			ClickEffect.SetActive (false);
		}
	}

	public void SetRunePage(int index)
	{
		RunePage = index;
	}
	/// <summary>
	/// There are three states: locked shows the lock, unlocked and empty hides both, and unlocked
	/// with a rune shows its icon.
	/// </summary>
	public void SetData(bool isdeblocking , string haverune = "")
	{
		IsDeblocking = isdeblocking;
		HaveRune = haverune;
		if(IsDeblocking)
		{
			if(haverune == string.Empty)
			{
				mRunePresView._runespr.gameObject.SetActive(false);
				mRunePresView._close.gameObject.SetActive(false);
			}
			else
			{
				GetRuneDressID();
				mRunePresView._runespr.gameObject.SetActive(true);
				mRunePresView._close.gameObject.SetActive(false);
			}
		}
		else
		{
			mRunePresView._runespr.gameObject.SetActive(false);
			mRunePresView._close.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Takes the first BagRune entry whose ID matches. Levels 1 to 6 map to grade sprites, and any
	/// other level leaves the sprite unchanged. With no match, the name, level and DressID keep
	/// their earlier values.
	/// </summary>
	private void GetRuneDressID()
	{
		int j = GlobalBagManager.BagRune.Count;
		for(int i = 0 ; i < j ; i++)
		{
			if(GlobalBagManager.BagRune[i].id == HaveRune)
			{
				DressID = DressDataManager.Instance.GetIDByAsset(GlobalBagManager.BagRune[i].goodsId);
				Dress dress = DressDataManager.Instance.GetDressID(DressID);
				Name = dress.name;
				LV = (int)dress.level;
				mRunePresView._runespr.spriteName = dress.icon;
				if(dress.level == 1)
				{
					mRunePresView._lv.spriteName = TextData.RuneGrade1;
				}
				else if(dress.level == 2)
				{
					mRunePresView._lv.spriteName = TextData.RuneGrade2;
				}
				else if(dress.level == 3)
				{
					mRunePresView._lv.spriteName = TextData.RuneGrade3;
				}
				else if(dress.level == 4)
				{
					mRunePresView._lv.spriteName = TextData.RuneGrade4;
				}
				else if(dress.level == 5)
				{
					mRunePresView._lv.spriteName = TextData.RuneGrade5;
				}
				else if(dress.level == 6)
				{
					mRunePresView._lv.spriteName = TextData.RuneGrade6;
				}
				
				break;
			}
		}
	}

	/// <summary>
	/// Example: a required level of 10 shows "10级解锁". Types 1 to 3 pick lock sprites, and other
	/// types leave the sprite as it is.
	/// </summary>
	public void SetRunepreID(int local , int type)
	{
		Local = local;
		Type = type;
		mRunePresView._closeLab.text = RuneManager.Instance.GetLevelLock(local.ToString()) + "级解锁";
		if(type == 1)
		{
			mRunePresView._close.spriteName = "fw_suo1";
		}
		else if(type == 2)
		{
			mRunePresView._close.spriteName = "fw_suo3";
		}
		else if(type == 3)
		{
			mRunePresView._close.spriteName = "fw_suo2";
		}
	}

	/// <summary>
	/// BeLockEffect must already be loaded. CloseLock hides it and removes itself, so it runs once.
	/// </summary>
	public void SetLock()
	{
		BeLockEffect.SetActive(true);
		TimeEventManger.Instance.AddTimeEvent(1f , CloseLock);
	}

	private void CloseLock()
	{
		TimeEventManger.Instance.RemoveTimeEvent(CloseLock);
		BeLockEffect.SetActive(false);
	}
	public override void OnOpen()
	{
		EventManager.Instance.AddEventListener(GameEventDefine.Action_RunePreClick , ClickOBJ);
		
		base.OnOpen();
	}
	
	/// <summary>
	/// Removes the event listener and any pending CloseLock, so that a closed slot neither reacts
	/// nor flips the effect.
	/// </summary>
	public override void OnClose()
	{
		EventManager.Instance.RemoveEventListener(GameEventDefine.Action_RunePreClick , ClickOBJ);
		TimeEventManger.Instance.RemoveTimeEvent(CloseLock);
		base.OnClose();
	}
	
	public override void OnDestroy()
	{
		OnClose();
		base.OnDestroy();
		mRunePresView = null;
	}
}
