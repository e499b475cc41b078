/*
 * Fills a one-line chat preview either from a system '#'-separated string or from a received chat
 * message. It picks a channel sprite and shows at most one of the text label, the emotion face or
 * the voice icon. The message overload stores the name label's position and width in x1, x2, y1
 * and y2. SetInfo and the voice branch use these to place the content right after the name, so
 * SetInfo depends on that overload running first. OnInit clears the stored data and closes the
 * view until data is set.
 */
using UnityEngine;
using FrameBase;
using System;
using Protocol;
using UnityEngine.UI;

public class MenuChatPreProxy : BaseViewProxy
{
	MenuChatPreView mMenuChatPreView;
	
	public GcChatMessageReceive mData;
	public string mStr;
	private float x1;
	private float x2;
	private float y1;
	private float y2;
	
	public override void OnInit (GameObject obj)
	{
		mView = new MenuChatPreView (obj);
		
		mMenuChatPreView = mView as MenuChatPreView;
		
		mData =null;

		mStr = null;
		OnClose();
	}

	/// <summary>
	/// Shortens NameLab while its width is at least 450, cutting 9 more characters from the end of
	/// mStr on each pass and appending "...". A 40-character string first becomes its first 31
	/// characters, then its first 22, and so on until the label is narrower.
	/// </summary>
	private void GetDataLength(int index=0)
	{
		if(mMenuChatPreView.NameLab.width >=450)
		{
			mMenuChatPreView.NameLab.text = mStr.Substring(0,mStr.Length-(index+9))+"...";
			GetDataLength(index+9);
		}
		else
		{
			return ;
		}
	}

	public void SetmData(string data)
	{
        mData = null;

		var temp =data.Split('#');
		// With exactly three fields the third is the display text; with any other count the whole
		// string is shown.
		if(temp.Length==3)
		{
			mStr=temp[2];
		}
		else
		{
			mStr=data;
		}
			
		mMenuChatPreView.NameLab.text =mStr;

		GetDataLength();
		mMenuChatPreView.ContentLab.gameObject.SetActive(false);

		mMenuChatPreView._sprite.spriteName = TextData.ChatXTSpr;

		mMenuChatPreView._face.gameObject.SetActive(false);

		mMenuChatPreView.Voice.SetActive(false);
		
	}
	public void SetmData(GcChatMessageReceive data)
	{
		mData = data;
		// Escaping keeps NGUI from reading markup that may appear in the sender's name.
		mMenuChatPreView.NameLab.text = NGUIText.EscapeSymbols(mData.senderInfo.name) + ":";
		x1 = mMenuChatPreView.NameLab.transform.localPosition.x;
		x2 = mMenuChatPreView.NameLab.width;
		// y1 sits 6 units below the name line and places the text and the face; the voice icon
		// uses y2 instead.
		y1 = mMenuChatPreView.NameLab.transform.localPosition.y - 6;
		y2 = mMenuChatPreView.NameLab.transform.localPosition.y;

		// Messages without a voice ID are text or emotion and go through SetInfo; otherwise only
		// the voice icon is shown, right after the name.
		if(data.voiceId == null || data.voiceId.Length ==0)
		{

			// The world room gets the world sprite and every other room gets the private chat
			// sprite.
			if(data.roomId == GlobalMessageHandler.WordChatID )
			{
				mMenuChatPreView._sprite.spriteName = TextData.ChatWordSpr;
	            SetInfo();
			}
			else
			{
				mMenuChatPreView._sprite.spriteName = TextData.ChatSiLiaoSpr;
	            SetInfo();

			}

		}
		else
		{
		   if(data.roomId == GlobalMessageHandler.WordChatID )
			{
				mMenuChatPreView._sprite.spriteName = TextData.ChatWordSpr;
			}
		   else
			{
				mMenuChatPreView._sprite.spriteName = TextData.ChatSiLiaoSpr;

		    }
			mMenuChatPreView.ContentLab.gameObject.SetActive(false);
			mMenuChatPreView._face.gameObject.SetActive(false);
			mMenuChatPreView.Voice.SetActive (true);
            Vector3 temp = CommonUtil.V3Zero;
			temp.x = x1+x2;
			temp.y = y2;
			mMenuChatPreView.Voice.transform.localPosition = temp;
		}
	}
	
	private void SetInfo()
	{
		// When an emotion matches, only the face sprite is shown, and the method returns before
		// any content text is set.
		Emotion tempEmotion = EmotionManager.Instance.JudgeValueHaveFace(mData.content);
		if(tempEmotion != null)
		{
			mMenuChatPreView.ContentLab.gameObject.SetActive(false);
			mMenuChatPreView.Voice.SetActive(false);
			mMenuChatPreView._face.gameObject.SetActive(true);
			Vector3 temp = CommonUtil.V3Zero;
			temp.x = x1+x2;
			temp.y = y1 ;
			mMenuChatPreView._face.spriteName = tempEmotion.Assert+"_"+ tempEmotion.InitFrame;
			mMenuChatPreView._face.transform.localPosition = temp;

			return;
		}

		mMenuChatPreView.ContentLab.gameObject.SetActive(true);
		mMenuChatPreView.Voice.SetActive (false);
		mMenuChatPreView._face.gameObject.SetActive(false);
		
		// Content longer than 20 characters that is not a three-part invite is cut to its first 19
		// characters followed by dots.
		if(mData.content.Length > 20)
		{
			// Three '|'-separated fields are drawn as a green first part, then the second part,
			// then a red underlined link whose URL is the third part; both length branches build
			// the same invite.
			var temp =mData.content.Split('|');
			if(temp.Length==3)
			{
				string str= "[00ff00]" + NGUIText.EscapeSymbols(temp[0])+"[-]"+ NGUIText.EscapeSymbols(temp[1])+ "[FF4040]"
							+"[u][url="+UrlValue(temp[2])+"]立即加入[/url][/u][-]";
				mMenuChatPreView.ContentLab.text =str;
			}
			else
			{
				mMenuChatPreView.ContentLab.text = NGUIText.EscapeSymbols(mData.content.Substring(0, 19))+".......";
			}
		}
		else
		{
			var temp =mData.content.Split('|');
			if(temp.Length==3)
			{
				string str= "[00ff00]" + NGUIText.EscapeSymbols(temp[0])+"[-]"+ NGUIText.EscapeSymbols(temp[1])+ "[FF4040]"
					+"[u][url="+UrlValue(temp[2])+"]立即加入[/url][/u][-]";
				mMenuChatPreView.ContentLab.text =str;
			}
			else
			{
			    mMenuChatPreView.ContentLab.text = NGUIText.EscapeSymbols(mData.content);
			}
		}

        Vector3 temp1 = CommonUtil.V3Zero;
		temp1.x = x1+x2;
		temp1.y = y1;
		mMenuChatPreView.ContentLab.transform.localPosition = temp1;  
	}

	/// <summary>
	/// Removes square brackets so the value cannot open or close NGUI markup inside the url tag.
	/// </summary>
	private static string UrlValue(string value)
	{
		return value.Replace("[", "").Replace("]", "");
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
		mMenuChatPreView = null;
	}
}
