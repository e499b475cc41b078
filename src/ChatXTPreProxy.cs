/*
 * Shows a system chat line stored as a '#'-separated string of role ID, name and text, and puts up
 * to two clickable sprites over the places where the name appears in that text. SetData parses the
 * string into fields, and the click handler reads those fields later. Clicking either sprite opens
 * the player info UI, and the InitBtnspr2 callback passes it the stored role ID. OnInit builds the
 * view and wires both sprites, so it must run before SetData.
 */
using UnityEngine;
using FrameBase;
using System;
using Protocol;
using UnityEngine.UI;

public class ChatXTPreProxy : BaseViewProxy
{
	ChatXTPreView mChatXTPreView;
    ChatXTPreViewData mChatXTPreViewData;
	string RoleID;
	string Pname;
	string Data;
	string[] Info;
	/// <summary>
	/// Assumed glyph width in label units. Each sprite is FontSize times the name length wide and
	/// is shifted left by half a glyph, so a 3-character name gives a width of 120 and an x offset
	/// of -20.
	/// </summary>
	int FontSize =40;

	public override void OnInit (GameObject obj)
	{
		mView = new ChatXTPreView (obj);

		mChatXTPreView = mView as ChatXTPreView;

		// Both sprites share one handler because every occurrence of the name opens the same
		// player.
		UIEventListener.Get(mChatXTPreView._Spr1.gameObject).onClick = OnClickMy;
		UIEventListener.Get(mChatXTPreView._Spr2.gameObject).onClick = OnClickMy;


		OnOpen();
	}

	void OnClickMy(GameObject go)
	{
		Debug.Log("点击"+Pname+RoleID);

		UIManager.Instance.ShowUI<PlayerInfoNewProxy>(UI_SkinID.UI_PlayerInfo, UIAnchorType.Center, false, false, InitBtnspr2);
	}
	void InitBtnspr2(UIInfo info)
	{
		// Runs once the player info UI is shown and passes the RoleID captured by the most recent
		// SetData.
		info.m_ViewBaseProxy.OnInitData(RoleID);
	}
	public void  SetData(string str)
	{
		// A two-field string such as "id#name" has no text part, so the label is left empty.
		Info =str.Split('#');
		if(Info.Length>1)
		{
			RoleID =Info[0];
			Pname = Info[1];
			Data = string.Empty;
			if (Info.Length > 2)
			{
				Data = Info[2];
			}

			mChatXTPreView._Lab.text =Data;

			// Sprites are placed only for exactly one or two occurrences; three or more go to the
			// else branch and hide both sprites, the same as zero.
			int count = GetNameCount(Data,Pname);
			if(count==1)
			{
				int index =Data.IndexOf(Pname);
				Vector2 temp = LabelPostionManager.Instance.CalculateSinglePosition( mChatXTPreView._Lab, Data, index );

				mChatXTPreView._Spr1.gameObject.SetActive(true);
				mChatXTPreView._Spr1.transform.localPosition = new Vector3(temp.x - FontSize/2 ,temp.y ,0);
				mChatXTPreView._Spr1.width= FontSize*Pname.Length;
				mChatXTPreView._Spr2.gameObject.SetActive(false);
			}
			else if(count==2)
			{
				int index1 =Data.IndexOf(Pname);
				Vector2 temp1 = LabelPostionManager.Instance.CalculateSinglePosition( mChatXTPreView._Lab, Data, index1 );
				
				mChatXTPreView._Spr1.gameObject.SetActive(true);
				mChatXTPreView._Spr1.transform.localPosition = new Vector3(temp1.x - FontSize/2 ,temp1.y ,0);
				mChatXTPreView._Spr1.width= FontSize*Pname.Length;
				
				// Because count is exactly 2 here, LastIndexOf finds the second occurrence; in "ab
				// x ab" with the name "ab", the two indices are 0 and 5.
				int index2 =Data.LastIndexOf(Pname);
				Vector2 temp2 = LabelPostionManager.Instance.CalculateSinglePosition( mChatXTPreView._Lab, Data, index2 );
				
				mChatXTPreView._Spr2.gameObject.SetActive(true);
				mChatXTPreView._Spr2.transform.localPosition = new Vector3(temp2.x - FontSize/2 ,temp2.y ,0);
				mChatXTPreView._Spr2.width= FontSize*Pname.Length;
				
			}
			else
			{
				mChatXTPreView._Spr1.gameObject.SetActive(false);
				mChatXTPreView._Spr2.gameObject.SetActive(false);
			}
			
		}
		else
		{
			// A string with no '#', including an empty one, splits into a single field, which is
			// shown after a fixed prefix with both sprites hidden.
			mChatXTPreView._Lab.text ="旧的记录不可点击"+Info[0] ;
			mChatXTPreView._Spr1.gameObject.SetActive(false);
			mChatXTPreView._Spr2.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Counts non-overlapping occurrences: for "aaaa" and "aa" it returns 2. An empty findStr
	/// counts as 0.
	/// </summary>
	int GetNameCount(string str,string findStr)
	{
		int num =0;

		int startIndex=0;
		// The loop also ends once startIndex moves past the last character, for example after a
		// match that ends the string.
		while (findStr.Length > 0 && startIndex < str.Length)
		{
			int pos =str.IndexOf(findStr,startIndex);
			if(pos!=-1)
			{
				num ++;
				startIndex=pos+findStr.Length ;
			}
			else
			{
				break;
			}
		}

		return num;

	}

	public override void OnOpen ()
	{
		base.OnOpen ();
	}

	public override void OnClose ()
	{
		base.OnClose ();


	}



	public override void OnDestroy()
	{
		base.OnDestroy ();
		mChatXTPreView = null;

		mChatXTPreViewData = null;
	}


}
