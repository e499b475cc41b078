/*
 * Controls one rune slot on a rune page. SetInit fixes the slot position and rune type and picks
 * its sprites, and SetData switches the slot between locked, empty and filled. A click either
 * hands the slot's rune to NewFabricationProxy or asks it about unlocking the slot. Filling a slot
 * looks the rune up in the bag and caches its dress id, name and level for the click handler. A
 * lock effect loads asynchronously on init, and SetLock shows it for one second.
 */
using System;
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

public class NewRuneShowProxy : BaseViewProxy
{
	private NewRuneShowView mNewRuneShowView;

	private NewRuneShowViewData mNewRuneShowViewData;

	private RunePre RunePreInf;

	/// <summary>
	/// True once the slot is unlocked; it picks both the click behaviour and which sprites SetData
	/// shows.
	/// </summary>
	public bool IsDeblocking;

	public int RunePage;

	/// <summary>
	/// Bag id of the rune in this slot; it is empty when an unlocked slot holds nothing.
	/// </summary>
	public string HaveRune;

	private string DressID;

	private string Name;

	public int Local;

	public int RuneType;

	private GameObject BeLockEffect;

	/// <summary>
	/// Rune level from its goods entry; it stays -1 until GetRuneDressID finds the rune.
	/// </summary>
	private int LV = -1;

	public override void OnInit(GameObject obj)
	{
		mView = new NewRuneShowView(obj);
		this.mNewRuneShowView = (mView as NewRuneShowView);
		UIEventListener.Get(this.mView.gameObject).onClick = OnClickThis;
		// The effect arrives later in LoadEffect1 with this transform and 6 as extra data.
		// BeLockEffect stays null until then, so SetLock does nothing before it.
		SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect026", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, mView.gameObject.transform, 6);
		this.OnOpen();
	}

	/// <summary>
	/// data[0] is the parent transform and data[1] the renderer offset given at load. Each direct
	/// child of the effect gets a UIEffectQueue tied to that parent. The effect starts hidden.
	/// </summary>
	private void LoadEffect1(UnityEngine.Object obj, params object[] data)
	{
		Transform transform = data[0] as Transform;
		this.BeLockEffect = (UnityEngine.Object.Instantiate(obj) as GameObject);
		Transform transform2 = this.BeLockEffect.transform;
		transform2.SetParent(transform.transform);
		transform2.localPosition = CommonUtil.V3Zero;
		transform2.localScale = CommonUtil.V3One;
		int childCount = transform2.childCount;
		for (int i = 0; i < childCount; i++)
		{
			Transform child = transform2.GetChild(i);
			UIEffectQueue uIEffectQueue = child.gameObject.AddComponent<UIEffectQueue>();
			uIEffectQueue.basewidget = transform.gameObject;
			uIEffectQueue.rendererOffset = (int)data[1];
		}
		this.BeLockEffect.SetActive(false);
	}

	private void OnClickThis(GameObject go)
	{
		// An unlocked slot passes its cached rune details to the fabrication panel; a locked one
		// sends only its position as a string.
		if (this.IsDeblocking)
		{
			this.RunePreInf.id = this.HaveRune;
			this.RunePreInf.type = this.RuneType;
			this.RunePreInf.loacl = this.Local;
			this.RunePreInf.name = this.Name;
			this.RunePreInf.dressid = this.DressID;
			this.RunePreInf.Lv = this.LV;
			NewFabricationProxy.Instance.SetChangeBG(RunePreInf);
		}
		else
		{
			NewFabricationProxy.Instance.RunePosBeforeDeblock(this.Local.ToString());
		}
	}

	/// <summary>
	/// Sets _Click only on the slot whose position equals local, and only if that slot is unlocked.
	/// Every other slot clears it, so calling this on all slots marks only the matching ones.
	/// </summary>
	public void SetClick(int local)
	{
		if (local == this.Local)
		{
			if (this.IsDeblocking)
			{
				this.mNewRuneShowView._Click.SetActive(true);
			}
			else
			{
				this.mNewRuneShowView._Click.SetActive(false);
			}
		}
		else
		{
			this.mNewRuneShowView._Click.SetActive(false);
		}
	}

	/// <summary>
	/// haverune defaults to empty, which makes an unlocked slot show its empty sprite. A non-empty
	/// id shows the icon background and loads the rune details from the bag.
	/// </summary>
	public void SetData(bool isdeblocking, string haverune = "")
	{
		this.IsDeblocking = isdeblocking;
		this.HaveRune = haverune;
		if (this.IsDeblocking)
		{
			if (haverune == string.Empty)
			{
				this.mNewRuneShowView._lock.gameObject.SetActive(false);
				this.mNewRuneShowView._iconbg.gameObject.SetActive(false);
				this.mNewRuneShowView._No.gameObject.SetActive(true);
			}
			else
			{
				this.mNewRuneShowView._lock.gameObject.SetActive(false);
				this.mNewRuneShowView._iconbg.gameObject.SetActive(true);
				this.mNewRuneShowView._No.gameObject.SetActive(false);
				GetRuneDressID();
			}
		}
		else
		{
			this.mNewRuneShowView._lock.gameObject.SetActive(true);
			this.mNewRuneShowView._iconbg.gameObject.SetActive(false);
			this.mNewRuneShowView._No.gameObject.SetActive(false);
		}
	}

	public void SetInit(int local, int Runetype)
	{
		this.Local = local;
		this.RuneType = Runetype;
		// The label shows the level RuneManager gives for this position, followed by a fixed
		// suffix.
		this.mNewRuneShowView._locklab.text = Singleton<RuneManager>.Instance.GetLevelLock(local.ToString()) + "级解锁";
		// Types 1 to 3 each set their own lock and empty sprites; any other type keeps the sprites
		// already set.
		if (this.RuneType == 1)
		{
			this.mNewRuneShowView._lock.spriteName = "fw_suo1";
			this.mNewRuneShowView._No.spriteName = "fw_jia1";
		}
		else if (this.RuneType == 2)
		{
			this.mNewRuneShowView._lock.spriteName = "fw_suo3";
			this.mNewRuneShowView._No.spriteName = "fw_jia2";
		}
		else if (this.RuneType == 3)
		{
			this.mNewRuneShowView._lock.spriteName = "fw_suo2";
			this.mNewRuneShowView._No.spriteName = "fw_jia3";
		}
	}

	/// <summary>
	/// Empties the slot at position local. Its rune is taken out of the dressing list, and
	/// SetData(true) redraws the slot as unlocked and empty with HaveRune cleared.
	/// </summary>
	public void SetNullRune(int local)
	{
		if (local == this.Local)
		{
			if (GlobalBagManager.DressingRuneList.Contains(this.HaveRune))
			{
				GlobalBagManager.DressingRuneList.Remove(this.HaveRune);
			}
			SetData(true);
		}
	}

	/// <summary>
	/// Searches the bag linearly for HaveRune and stops at the first match. If nothing matches,
	/// DressID, Name, LV and the sprites keep their earlier values.
	/// </summary>
	private void GetRuneDressID()
	{
		int count = GlobalBagManager.BagRune.Count;
		for (int i = 0; i < count; i++)
		{
			if (GlobalBagManager.BagRune[i].id == this.HaveRune)
			{
				Goods goodsID = Singleton<GoodsDataManager>.Instance.GetGoodsID(GlobalBagManager.BagRune[i].goodsId);
				this.DressID = Singleton<DressDataManager>.Instance.GetIDByAsset(GlobalBagManager.BagRune[i].goodsId);
				this.Name = goodsID.name;
				this.LV = (int)goodsID.itemLevel;
				this.mNewRuneShowView._icon.spriteName = goodsID.Icon;
				this.mNewRuneShowView._iconbg.spriteName = goodsID.param4;
				// Levels 1 to 6 map to rank sprites; any other level leaves _rank unchanged.
				if (this.LV == 1)
				{
					this.mNewRuneShowView._rank.spriteName = TextData.RuneGrade1;
				}
				else if (this.LV == 2)
				{
					this.mNewRuneShowView._rank.spriteName = TextData.RuneGrade2;
				}
				else if (this.LV == 3)
				{
					this.mNewRuneShowView._rank.spriteName = TextData.RuneGrade3;
				}
				else if (this.LV == 4)
				{
					this.mNewRuneShowView._rank.spriteName = TextData.RuneGrade4;
				}
				else if (this.LV == 5)
				{
					this.mNewRuneShowView._rank.spriteName = TextData.RuneGrade5;
				}
				else if (this.LV == 6)
				{
					this.mNewRuneShowView._rank.spriteName = TextData.RuneGrade6;
				}
				break;
			}
		}
	}

	public void SetLock()
	{
		if (!(this.BeLockEffect == null))
		{
			this.BeLockEffect.SetActive(true);
			SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, CloseLock);
		}
	}

	/// <summary>
	/// Unregisters the timer event that called it, then hides the effect.
	/// </summary>
	private void CloseLock()
	{
		SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(CloseLock);
		this.BeLockEffect.SetActive(false);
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
		this.mNewRuneShowView = (null);
		this.mNewRuneShowViewData = (null);
	}
}
