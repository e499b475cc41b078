/*
 * Drives one row that picks the rune page used by a room type. SetRommtType sets the mode label
 * and the key string. SetData then reads that key's stored page from
 * GlobalBagManager.RuneDeploytDic, fills up to four dropdown entries from AllJsonRuneDic, and
 * sizes the dropdown. Choosing an entry updates the label, the highlight and SelectIndex, which
 * holds the chosen page key. This class never writes that pick back to the dictionary.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;
using Protocol;

public class RuneDeployItemProxy : BaseViewProxy
{
	private RuneDeployItemView mRuneDeployItemView;
	private RuneDeployItemViewData mRuneDeployItemViewData;
	/// <summary>
	/// mLab, mOBJ and mSelectID run in parallel: entry i has label mLab[i], sprite mOBJ[i] and page
	/// key mSelectID[i].
	/// </summary>
	private UILabel[] mLab = new UILabel[4];
	private UISprite[] mOBJ = new UISprite[4];
	private List<string> mSelectID = new List<string>();
	public PsRoomType RoomType;
	/// <summary>
	/// Height of one dropdown entry.
	/// </summary>
	private int Height = 60;
	private Dictionary<string , string> Slects = new Dictionary<string , string>();
	public string PsRoomTypeStr = string.Empty;
	/// <summary>
	/// Stays "-1" until SetData or a pick sets a page key.
	/// </summary>
	public string SelectIndex = "-1";
	public override void OnInit(GameObject obj)
	{
		mView = new RuneDeployItemView(obj);
		mRuneDeployItemView = mView as RuneDeployItemView;
		UIEventListener.Get(mRuneDeployItemView._Xl).onClick += OnClickXL;
		UIEventListener.Get(mRuneDeployItemView._slect1.gameObject).onClick += OnClickslect1;
		UIEventListener.Get(mRuneDeployItemView._slect2.gameObject).onClick += OnClickslect2;
		UIEventListener.Get(mRuneDeployItemView._slect3.gameObject).onClick += OnClickslect3;
		UIEventListener.Get(mRuneDeployItemView._slect4.gameObject).onClick += OnClickslect4;
		mLab[0] = mRuneDeployItemView._slect1Lab;
		mLab[1] = mRuneDeployItemView._slect2Lab;
		mLab[2] = mRuneDeployItemView._slect3Lab;
		mLab[3] = mRuneDeployItemView._slect4Lab;
		mOBJ[0] = mRuneDeployItemView._slect1;
		mOBJ[1] = mRuneDeployItemView._slect2;
		mOBJ[2] = mRuneDeployItemView._slect3;
		mOBJ[3] = mRuneDeployItemView._slect4;
		OnOpen();
	}

	private void OnClickslect1(GameObject go)
	{
		SetSlectBtn(0);
	}

	private void OnClickslect2(GameObject go)
	{
		SetSlectBtn(1);
	}

	private void OnClickslect3(GameObject go)
	{
		SetSlectBtn(2);
	}

	private void OnClickslect4(GameObject go)
	{
		SetSlectBtn(3);
	}

	/// <summary>
	/// Highlights only the chosen entry, copies its text to the row label, and closes the dropdown.
	/// Example: index 2 sets SelectIndex to mSelectID[2].
	/// </summary>
	private void SetSlectBtn(int index)
	{
		for(int i = 0 ; i < mLab.Length ; i++)
		{
			if(i == index )
			{
				mRuneDeployItemView._slect.text = mLab[i].text;
				mOBJ[i].spriteName = TextData.SetGamePitchSpr;
			}
			else
			{
				mOBJ[i].spriteName = TextData.SetGameNoPitchSpr;
			}
		}
		mRuneDeployItemView._XlBG.gameObject.SetActive(false);
		SelectIndex = mSelectID[index];
	}

	/// <summary>
	/// Public hook that closes the dropdown from outside.
	/// </summary>
	public void OnClickBox()
	{
		mRuneDeployItemView._XlBG.gameObject.SetActive(false);
	}
	private void OnClickXL(GameObject go)
	{
		if(mRuneDeployItemView._XlBG.gameObject.activeInHierarchy )
		{
			mRuneDeployItemView._XlBG.gameObject.SetActive(false);
		}
		else
		{
			mRuneDeployItemView._XlBG.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Depends on SetRommtType having run first. Otherwise PsRoomTypeStr is empty and the lookup
	/// only logs an error.
	/// </summary>
	public void SetData()
	{
		if(GlobalBagManager.RuneDeploytDic == null || GlobalBagManager.RuneDeploytDic.Count <1)
		{
			// Seeds all four modes with page key "0" when the dictionary is empty.
			GlobalBagManager.RuneDeploytDic.Add(((int)PsRoomType.ITEM).ToString() , "0"); 
			GlobalBagManager.RuneDeploytDic.Add(((int)PsRoomType.MATCH).ToString() , "0"); 
			GlobalBagManager.RuneDeploytDic.Add(((int)PsRoomType.FIGHT).ToString() , "0"); 
			GlobalBagManager.RuneDeploytDic.Add(((int)PsRoomType.PUBG).ToString() , "0"); 
		}
		if(GlobalBagManager.RuneDeploytDic.ContainsKey(PsRoomTypeStr))
		{
			SelectIndex = GlobalBagManager.RuneDeploytDic[PsRoomTypeStr];
			if(GlobalBagManager.AllJsonRuneDic.ContainsKey(SelectIndex))
			{
				if(string.IsNullOrEmpty(GlobalBagManager.AllJsonRuneDic[SelectIndex].name) )
				{
					// An unnamed page gets a default label of key + 1. Example: key "0" gives
					// "符文页1". The key must parse as int.
					mRuneDeployItemView._slect.text = "符文页"+(int.Parse(SelectIndex) + 1);
				}
				else
				{
					mRuneDeployItemView._slect.text = GlobalBagManager.AllJsonRuneDic[SelectIndex].name;
				}
			}
			else
			{
				mRuneDeployItemView._slect.text = "符文页1";
			}
		}
		else
		{
			Debug.LogError("字典没有这个类型" + PsRoomTypeStr);
		}
		if(GlobalBagManager.AllJsonRuneDic.Count >0)
		{
			Slects.Clear();
			mSelectID.Clear();
			int j = 0;
			// Entries follow the dictionary's key order.
			foreach(string i in GlobalBagManager.AllJsonRuneDic.Keys)
			{
				mSelectID.Add(i);
				Slects.Add(i , GlobalBagManager.AllJsonRuneDic[i].name);
				mOBJ[j].gameObject.SetActive(true);
				if(string.IsNullOrEmpty(GlobalBagManager.AllJsonRuneDic[i].name) )
				{
					mLab[j].text = "符文页"+(int.Parse(i) + 1);
				}
				else
				{
					mLab[j].text =  GlobalBagManager.AllJsonRuneDic[i].name;
				}
				j++;
			}
			// Hides the slots left over after the filled entries.
			for(int n = j ; n  < mOBJ.Length ; n++)
			{
				mOBJ[n].gameObject.SetActive(false);
			}
			// Example: 3 pages give 60 × 3 + 4 = 184.
			mRuneDeployItemView._XlBG.height = Height * j + 4;
		}
	}

	public void SetRommtType(PsRoomType room)
	{
		RoomType = room;
		// The key is the enum's integer value as a string, which is the form used by the keys
		// seeded in SetData.
		PsRoomTypeStr = ((int)room).ToString();
		switch(room)
		{
		case PsRoomType.ITEM:
			mRuneDeployItemView._name.text = "道具模式";
			break;
		case PsRoomType.PUBG:
			mRuneDeployItemView._name.text = "逃亡模式";
			break;
		case PsRoomType.MATCH:
			mRuneDeployItemView._name.text = "5V5模式";
			break;
		case PsRoomType.FIGHT:
			mRuneDeployItemView._name.text = "3V3模式";
			break;
		}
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
		mRuneDeployItemView = null;
		mRuneDeployItemViewData = null;
	}
}
