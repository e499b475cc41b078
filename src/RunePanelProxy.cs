/*
 * Runs the rune screen. It builds the fabrication and making sub-panels, switches between them
 * with two tab buttons, and keeps the diamond and essence labels current. Server replies arrive as
 * events raised by RunePanelViewData; OnOpen adds the buy, sell and money listeners and OnClose
 * removes them. Buy and sell replies re-enable the buy/sell buttons, update the bag and show the
 * pay popup. Leaving the fabrication tab or closing flushes rune positions when the fabrication
 * panel reports them unsent.
 */
using System;
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

public class RunePanelProxy : BaseViewProxy
{
	/// <summary>
	/// Goods of type 11, loaded on init and shared statically; set to null on destroy.
	/// </summary>
	public static List<Goods> MyRuneItems = new List<Goods>();

	private RunePanelView mRunePanelView;

	private RunePanelViewData mRunePanelViewData;

	private NewFabricationProxy mFabrication;

	private NewMakeRuneProxy mMakeRune;

	/// <summary>
	/// Reused list that holds the single entry passed to PayPopPanelProxy.
	/// </summary>
	private List<GetPayGoods> PopDes = new List<GetPayGoods>();

	/// <summary>
	/// Current tab: 0 is fabrication and 1 is making. The value -1 makes the next SetBtn call act.
	/// </summary>
	private int NowBtn = -1;

	public override void OnInit(GameObject obj)
	{
		mView = new RunePanelView(obj);
		this.mRunePanelView = (mView as RunePanelView);
		this.mRunePanelViewData = new RunePanelViewData();
		this.mRunePanelViewData.RegistMessageHandler();
		float scalePre = SingletonExtendMono<UIManager>.Instance.GetScalePre();
		// The background is sized to the screen times the UI scale and rounded up; 1920x1080 at
		// 0.5 gives 960x540.
		this.mRunePanelView._bg.height = Mathf.CeilToInt((float)Screen.height * scalePre);
		this.mRunePanelView._bg.width = Mathf.CeilToInt((float)Screen.width * scalePre);
		this.mFabrication = new NewFabricationProxy();
		this.mFabrication.OnInit(this.mRunePanelView._FabricationBG);
		this.mMakeRune = new NewMakeRuneProxy();
		this.mMakeRune.OnInit(this.mRunePanelView._MakeBG);
		this.mRunePanelView._bg.transform.transform.localScale = Vector3.one;
		UIEventListener.Get(this.mRunePanelView._Exit).onClick = OnClickExit;
		UIEventListener.Get(this.mRunePanelView._FabricationBtn.gameObject).onClick = OnClickFabricationBtn;
		UIEventListener.Get(this.mRunePanelView._MakeBtn.gameObject).onClick = OnClickMakeBtn;
		RunePanelProxy.MyRuneItems = Singleton<GoodsDataManager>.Instance.GetGoodsByType(11);
		this.OnOpen();
	}

	private void OnClickExit(GameObject go)
	{
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Rune);
	}

	private void OnClickFabricationBtn(GameObject go)
	{
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		SetBtn(0);
	}

	private void OnClickMakeBtn(GameObject go)
	{
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		SetBtn(1);
	}

	public override void OnOpen()
	{
		// Requests the dress list with message 1403 every time the panel opens.
		Singleton<NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgBagDressList>(1403);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_RuneGetRune, RuneGetRune);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_RuneSellRune, RuneSellRune);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
		// Resetting the tab makes SetBtn(0) reopen fabrication even if it was the last tab shown.
		this.NowBtn = -1;
		SetBtn(0);
		this.mRunePanelView._Rmb.text = Singleton<PlayerInfoManager>.Instance.Diamond + string.Empty;
		this.mRunePanelView._essence.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Essence);
		base.OnOpen();
	}

	private void UpdateMoneyDiamond(object obj)
	{
		this.mRunePanelView._Rmb.text = Singleton<PlayerInfoManager>.Instance.Diamond + string.Empty;
		this.mRunePanelView._essence.text = ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Essence);
	}

	/// <summary>
	/// On ret 0, each bag rune whose id is in the reply is removed, and its id is dropped from the
	/// reply list. i steps back so the rune that shifts into slot i is checked too. A matched rune
	/// that is still dressed is logged and kept. Other ret values are only logged.
	/// </summary>
	private void RuneSellRune(object obj)
	{
		this.mMakeRune.mRuneBuySellPro.OnClose();
		GcRuneSell gcRuneSell = obj as GcRuneSell;
		this.mMakeRune.mRuneBuySellPro.CanBtn = true;
		if (gcRuneSell.ret == 0)
		{
			for (int i = 0; i < GlobalBagManager.BagRune.Count; i++)
			{
				for (int j = 0; j < gcRuneSell.id.Count; j++)
				{
					if (GlobalBagManager.BagRune[i].id == gcRuneSell.id[j])
					{
						if (GlobalBagManager.DressingRuneList.Contains(gcRuneSell.id[j]))
						{
							Debug.LogError("出售的符文里有穿戴的ID？");
							continue;
						}
						GlobalBagManager.BagRune.RemoveAt(i);
						gcRuneSell.id.RemoveAt(j);
						i--;
						break;
					}
				}
			}
			// Forwards the current buy/sell id, then shows a popup of type 6 with the sell value.
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmiyDreeIDToPre, RuneBuyOrSellProxy.Instance.SellOrBuy);
			if (this.PopDes.Count > 0)
			{
				this.PopDes.Clear();
			}
			PayPopPanelProxy.Instance.GetPopGoods0.Type = 6;
			PayPopPanelProxy.Instance.GetPopGoods0.des = "202006";
			PayPopPanelProxy.Instance.GetPopGoods0.Num = RuneBuyOrSellProxy.Instance.SellValue + string.Empty;
			this.PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
			PayPopPanelProxy.Instance.SetSure(this.PopDes);
		}
		else
		{
			Debug.LogError(gcRuneSell.ret + "出售");
		}
	}

	private void RuneGetRune(object obj)
	{
		this.mMakeRune.mRuneBuySellPro.OnClose();
		GcDressBuy gcDressBuy = obj as GcDressBuy;
		this.mMakeRune.mRuneBuySellPro.CanBtn = true;
		// The reply counts only if its dress id equals the one the buy/sell panel asked for;
		// otherwise both ids are logged.
		if (RuneBuyOrSellProxy.Instance.SellOrBuy == gcDressBuy.info.dressId)
		{
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmiyDreeIDToPre, gcDressBuy.info.dressId);
			if (this.PopDes.Count > 0)
			{
				this.PopDes.Clear();
			}
			PayPopPanelProxy.Instance.GetPopGoods0.Type = 5;
			PayPopPanelProxy.Instance.GetPopGoods0.des = gcDressBuy.info.dressId;
			PayPopPanelProxy.Instance.GetPopGoods0.Num = RuneBuyOrSellProxy.Instance.ValueNum + string.Empty;
			this.PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
			PayPopPanelProxy.Instance.SetSure(this.PopDes);
		}
		else
		{
			Debug.LogError(RuneBuyOrSellProxy.Instance.SellOrBuy + "///" + gcDressBuy.info.dressId);
		}
	}

	/// <summary>
	/// Advances the guide only when it sits at step 9 of the OpenCJRune guide.
	/// </summary>
	private void CheckGuide()
	{
		if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenCJRune, 9))
		{
			GuideProxy.Instance.NextStep();
		}
	}

	/// <summary>
	/// Does nothing if btn is already current. Opening a tab hides the other tab's content, swaps
	/// the tab sprites and gives the sub-panel the main panel's depth.
	/// </summary>
	private void SetBtn(int btn)
	{
		if (this.NowBtn != btn)
		{
			this.NowBtn = btn;
			if (btn == 0)
			{
				this.mFabrication.OnOpen();
				this.mFabrication.SetPanelDepth(this.mRunePanelView._Panel.depth);
				this.mRunePanelView._MakeBG.SetActive(false);
				this.mRunePanelView._FabricationBtn.spriteName = TextData.ShopBtnfirstDown;
				this.mRunePanelView._MakeBtn.spriteName = TextData.ShopBtnfirstUp;
				CheckGuide();
			}
			else if (btn == 1)
			{
				this.mMakeRune.OnOpen();
				this.mMakeRune.SetPanelDepth(this.mRunePanelView._Panel.depth);
				this.mRunePanelView._FabricationBG.SetActive(false);
				this.mRunePanelView._FabricationBtn.spriteName = TextData.ShopBtnfirstUp;
				this.mRunePanelView._MakeBtn.spriteName = TextData.ShopBtnfirstDown;
				// Switching to making sends all rune positions if the fabrication panel says they
				// were not yet sent.
				if (!this.mFabrication.ChectSentDressRune())
				{
					this.mFabrication.SendAllRunePos();
				}
			}
		}
	}

	public override void OnClose()
	{
		if (!this.mFabrication.ChectSentDressRune())
		{
			this.mFabrication.SendAllRunePos();
		}
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RuneGetRune, RuneGetRune);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RuneSellRune, RuneSellRune);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond, UpdateMoneyDiamond);
		base.OnClose();
	}

	public override void OnDestroy()
	{
		// Closing first removes the listeners and flushes positions before the sub-panels are
		// destroyed.
		this.OnClose();
		this.mMakeRune.OnDestroy();
		this.mFabrication.OnDestroy();
		this.mRunePanelViewData.UnRegistMessageHandler();
		RunePanelProxy.MyRuneItems = null;
		base.OnDestroy();
		this.mRunePanelView = (null);
		this.mRunePanelViewData = (null);
	}
}
