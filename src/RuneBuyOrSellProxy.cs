/*
 * Runs a popup for buying one rune good with Essence or selling owned copies of it. SetData fills
 * the view with the rune's details, parses the unit prices and keeps the owned instance IDs, then
 * calls OnOpen, which resets the quantity to 1 and unlocks the buttons. The plus and minus buttons
 * move ValueNum between 1 and the owned count, either by click or by a timer while held, and they
 * refresh the totals and button sprites. Buy and Sell each send one network request and set CanBtn
 * to false. Within this class, only OnOpen sets CanBtn back to true.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;
using Protocol;
using Communication;
using LitJson;

public class RuneBuyOrSellProxy : BaseViewProxy
{
	/// <summary>
	/// Set in OnInit and cleared in OnDestroy, so other code can reach the live popup through it.
	/// </summary>
	public static RuneBuyOrSellProxy Instance = null;
	private RuneBuyOrSellView mRuneBuyOrSellView;
	public int ValueNum = 0;//出售/购买数量
	public int SellValue = 0;//出售货币
	/// <summary>
	/// Receives the good ID whenever a buy or sell request is sent.
	/// </summary>
	public string SellOrBuy = string.Empty;
	/// <summary>
	/// Blocks repeat submits: OnOpen sets it true, and each request sent sets it false.
	/// </summary>
	public bool CanBtn = false;
	/// <summary>
	/// Owned rune instance IDs for the current good. Its count caps the quantity, and the whole
	/// list goes to the sell request.
	/// </summary>
	private List<string> pres = new List<string>();
	private string NowgoodID;
	/// <summary>
	/// Unit prices come from SetData. HaveCount always equals pres.Count as it was at the last
	/// SetData call.
	/// </summary>
	private int BuySingleValue = 0;
	private int SellSingleValue = 0;
	private int HaveCount = 0;
	/// <summary>
	/// Stretches the background to fill the screen, and a tap on it closes the popup. The final
	/// OnClose leaves the popup in its closed state until SetData opens it.
	/// </summary>
	public override void OnInit(GameObject obj)
	{
		mView = new RuneBuyOrSellView(obj);
		mRuneBuyOrSellView = mView as RuneBuyOrSellView;
		float mScale = UIManager.Instance.GetScalePre();
		// Example: a scale of 1.5 on a 720-pixel-high screen gives ceil(1080) = 1080.
		mRuneBuyOrSellView._bg.height = Mathf.CeilToInt(Screen.height * mScale);
		mRuneBuyOrSellView._bg.width = Mathf.CeilToInt(Screen.width *mScale);
		UIEventListener.Get(mRuneBuyOrSellView._buy.gameObject).onClick = OnClickBuy;
		UIEventListener.Get(mRuneBuyOrSellView._sell.gameObject).onClick = OnClickSell;
		UIEventListener.Get(mRuneBuyOrSellView._bg.gameObject).onClick = OnClickFirstExit;
		UIEventListener.Get(mRuneBuyOrSellView._add.gameObject).onClick = OnClickAdd;
		UIEventListener.Get(mRuneBuyOrSellView._add.gameObject).onPress = OnPressAdd;
		UIEventListener.Get(mRuneBuyOrSellView._sub.gameObject).onClick = OnClickSub;
		UIEventListener.Get(mRuneBuyOrSellView._sub.gameObject).onPress = OnPressSub;
		Instance = this;
		OnClose();
	}

	public void SetPanelDepth(int depth)
	{
		// One above the given depth, so the popup draws over the caller's panel.
		mRuneBuyOrSellView._Panel.depth = depth+1;
	}

	private void OnClickFirstExit(GameObject go)
	{
		OnClose();
	}

	private void OnClickAdd(GameObject go)
	{
		// Example: with 3 copies owned and ValueNum at 3, only the tip shows and nothing changes.
		if(ValueNum >= HaveCount )
		{
			TipsProxy.Instance.SetData("已达到拥有上限");
			return;
		}
		ValueNum ++;
		mRuneBuyOrSellView._NumValue.text = ValueNum + string.Empty;
		mRuneBuyOrSellView._buyValue.text = (ValueNum * BuySingleValue) + string.Empty;
		mRuneBuyOrSellView._sellValue.text = (ValueNum * SellSingleValue) + string.Empty;
		SetAddSub();
	}

	/// <summary>
	/// Pressing registers UpDataAdd on the time manager at 0.1 s, and releasing removes it.
	/// </summary>
	private void OnPressAdd(GameObject go , bool no)
	{
		if(no)
		{
			TimeEventManger.Instance.AddTimeEvent(0.1f , UpDataAdd);
		}

		if(!no)
		{
			TimeEventManger.Instance.RemoveTimeEvent(UpDataAdd);
		}
	}

	private void OnPressSub(GameObject go , bool no)
	{
		if(no)
		{
			TimeEventManger.Instance.AddTimeEvent(0.1f , UpDataSub);
		}
		
		if(!no)
		{
			TimeEventManger.Instance.RemoveTimeEvent(UpDataSub);
		}
	}

	/// <summary>
	/// Timer step of the held plus button. It refreshes the sprites only when the cap stops it, and
	/// it unregisters itself there.
	/// </summary>
	private void UpDataAdd()
	{
		if(ValueNum >= HaveCount )
		{
			TipsProxy.Instance.SetData("已达到拥有上限");
			TimeEventManger.Instance.RemoveTimeEvent(UpDataAdd);
			SetAddSub();
			return;
		}
		ValueNum ++;
		mRuneBuyOrSellView._NumValue.text = ValueNum + string.Empty;
		mRuneBuyOrSellView._buyValue.text = (ValueNum * BuySingleValue) + string.Empty;
		mRuneBuyOrSellView._sellValue.text = (ValueNum * SellSingleValue) + string.Empty;
	}

	/// <summary>
	/// Timer step of the held minus button, with a floor of 1 instead of the cap.
	/// </summary>
	private void UpDataSub()
	{
		if(ValueNum <= 1 )
		{
			TipsProxy.Instance.SetData("已是最小数量");
			TimeEventManger.Instance.RemoveTimeEvent(UpDataSub);
			SetAddSub();
			return;
		}
		ValueNum --;
		mRuneBuyOrSellView._NumValue.text = ValueNum + string.Empty;
		mRuneBuyOrSellView._buyValue.text = (ValueNum * BuySingleValue) + string.Empty;
		mRuneBuyOrSellView._sellValue.text = (ValueNum * SellSingleValue) + string.Empty;
	}

	private void OnClickSub(GameObject go)
	{
		if(ValueNum <= 1 )
		{
			TipsProxy.Instance.SetData("已是最小数量");
			return;
		}
		ValueNum --;
		mRuneBuyOrSellView._NumValue.text = ValueNum + string.Empty;
		mRuneBuyOrSellView._buyValue.text = (ValueNum * BuySingleValue) + string.Empty;
		mRuneBuyOrSellView._sellValue.text = (ValueNum * SellSingleValue) + string.Empty;
		SetAddSub();
	}

	/// <summary>
	/// Example: with HaveCount 0 and ValueNum 1, both the plus and minus buttons get their disabled
	/// sprites.
	/// </summary>
	private void SetAddSub()
	{
		if(ValueNum >= HaveCount )
		{
			mRuneBuyOrSellView._add.spriteName = TextData.RuneSellNoAdd;
		}
		else
		{
			mRuneBuyOrSellView._add.spriteName = TextData.RuneSellCanAdd;
		}
		
		if(ValueNum <= 1 )
		{
			mRuneBuyOrSellView._sub.spriteName = TextData.RuneSellNoSub;
		}
		else
		{
			mRuneBuyOrSellView._sub.spriteName = TextData.RuneSellCanSub;
		}
	}

	private void OnClickBuy(GameObject go)
	{
		if(CanBtn)
		{
			// Total cost is the unit price times the quantity. Example: 200 × 3 = 600 needs at
			// least 600 Essence.
			if(PlayerInfoManager.Instance.Essence >= BuySingleValue * ValueNum)
			{
				SellOrBuy = NowgoodID;
				NetMessageSendManager.Instance.SendDressBuy(NowgoodID , ValueNum);
				CanBtn = false;
			}
			else
			{
				TipsProxy.Instance.SetData(TextData.RuneNoEssence);
			}
		}
		else
		{
			TipsProxy.Instance.SetData(TextData.Busy);
		}

	}

	private void OnClickSell(GameObject go)
	{
		if(CanBtn)
		{
			// Needs at least one owned copy, and at least as many copies as the chosen quantity.
			if(pres.Count >0 && pres.Count >= ValueNum)
			{
				SellOrBuy = NowgoodID;
				// The total sell amount is kept in the public SellValue field when the request
				// goes out.
				SellValue = SellSingleValue * ValueNum;
				NetMessageSendManager.Instance.SendRuneSell(pres , ValueNum);
				CanBtn = false;
			}
			else
			{
				TipsProxy.Instance.SetData("没有足够符文拆解");
			}
		}
		else
		{
			TipsProxy.Instance.SetData(TextData.Busy);
		}
	}

	/// <summary>
	/// Preconditions: name must contain '·' so that names[1] exists, and buyvalue and sellvalue
	/// must parse as int, or an exception is thrown.
	/// </summary>
	public void SetData (List<string> RuneNums , string goodID , string name , string icon , string iconbg , string grade , string buyvalue , string sellvalue , string des1 , string des1Value , string des2 = "" , string des2Value = "")
	{
		// Stores the caller's list itself, not a copy.
		pres = RuneNums;
		NowgoodID = goodID;
		HaveCount = pres.Count;
		mRuneBuyOrSellView._Num.text = HaveCount + string.Empty;
		string []names = name.Split('·');
		mRuneBuyOrSellView._name.text = names[0];
		mRuneBuyOrSellView._level.text = names[1];
		mRuneBuyOrSellView._icon.spriteName = icon;
		mRuneBuyOrSellView._iconbg.spriteName = iconbg;
		mRuneBuyOrSellView._grade.spriteName = grade;
		mRuneBuyOrSellView._buyValue.text = buyvalue;
		BuySingleValue = int.Parse(buyvalue);
		mRuneBuyOrSellView._sellValue.text = sellvalue;
		SellSingleValue = int.Parse(sellvalue);
		mRuneBuyOrSellView._des1.text = des1;
		mRuneBuyOrSellView._des1value.text = des1Value;
		// An empty des2 hides the second description row.
		if(des2 == string.Empty)
		{
			mRuneBuyOrSellView._des2.gameObject.SetActive(false);
			mRuneBuyOrSellView._des2value.gameObject.SetActive(false);
		}
		else
		{
			mRuneBuyOrSellView._des2.gameObject.SetActive(true);
			mRuneBuyOrSellView._des2.text = des2;
			mRuneBuyOrSellView._des2value.gameObject.SetActive(true);
			mRuneBuyOrSellView._des2value.text = des2Value;
		}

		// With no copies owned, the sell button gets the grey sprite and grey label colour.
		if(RuneNums.Count == 0)
		{
			mRuneBuyOrSellView._sell.spriteName = TextData.EveryBoxNoNum;
			mRuneBuyOrSellView._SellLab.color = ColorConvertTool.Intance.HexToColor(TextData.SellRuneGrayColor);
		}
		else
		{
			mRuneBuyOrSellView._sell.spriteName = TextData.LanBtn;
			mRuneBuyOrSellView._SellLab.color = ColorConvertTool.Intance.HexToColor(TextData.SellRuneBlueColor);
		}

		OnOpen();
	}

	public override void OnOpen()
	{
		// Only players with a VIP level above 0 get the quantity stepper. The others see _NoVip
		// and stay at quantity 1.
		if(PlayerInfoManager.Instance.VipLv > 0 )
		{
			mRuneBuyOrSellView._add.gameObject.SetActive(true);
			mRuneBuyOrSellView._sub.gameObject.SetActive(true);
			mRuneBuyOrSellView._NumBG.SetActive(true);
			mRuneBuyOrSellView._NoVip.SetActive(false);
		}
		else
		{
			mRuneBuyOrSellView._add.gameObject.SetActive(false);
			mRuneBuyOrSellView._sub.gameObject.SetActive(false);
			mRuneBuyOrSellView._NumBG.SetActive(false);
			mRuneBuyOrSellView._NoVip.SetActive(true);
		}
		CanBtn = true;
		// The quantity resets on every open. The totals text is not recomputed here, so it keeps
		// the unit prices that SetData wrote, which match quantity 1.
		ValueNum = 1;
		mRuneBuyOrSellView._NumValue.text = ValueNum + string.Empty;
		SetAddSub();
		base.OnOpen();
	}

	public override void OnClose()
	{
		// Removes both hold timers so that a press still active at close doesn't keep stepping.
		TimeEventManger.Instance.RemoveTimeEvent(UpDataSub);
		TimeEventManger.Instance.RemoveTimeEvent(UpDataAdd);
		base.OnClose();
	}

	public override void OnDestroy()
	{
		OnClose();
		Instance = null;
		base.OnDestroy();
		mRuneBuyOrSellView = null;
	}
}
