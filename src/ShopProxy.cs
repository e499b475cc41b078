/*
 * Runs a shop screen for snake cosmetics. On init it wires the view's buttons and sub-proxies. On
 * each open it registers event listeners, requests the dress list from the server and plays a
 * staged intro animation. The category buttons and the permanent/limited tab (NowBtn, NowShowBtn,
 * ClickHave) choose which GlobalBagManager list is pushed into the scroll-view proxy. Selecting an
 * item fills the detail panel through ShopInfo or ShopInfoTag, and SetTexture rebuilds the UISnake
 * preview, remembering the previewed piece for each slot in mUISnakeData so pieces combine. Buy
 * and upgrade requests go through JudgeBuyShop popups to NetMessageSendManager, and the replies
 * arrive as events that update GlobalBagManager.DressList and redraw the panel.
 */
using FrameBase;
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Protocol;
using UnityEngine;

public class ShopProxy : BaseViewProxy
{
	/// <summary>
	/// Static handle to the live proxy. OnInit sets it just before its closing OnOpen call, and
	/// OnDestroy sets it back to null.
	/// </summary>
	public static ShopProxy Instance;
	public ShopView mShopView;
	/// <summary>
	/// Its message handlers are registered once in OnInit and unregistered in OnDestroy.
	/// </summary>
	ShopViewData mShopViewData;
	ShopSVProxy mshopsvproxy;
	PopGoodInfoProxy mPopGoodInfoProxy;
	exchangespProxy mexchangespProxy;
	/// <summary>
	/// This fixed camera pose is passed to every CamerManager.GetTexture call that renders the
	/// UISnake preview, so changing it moves the preview everywhere at once.
	/// </summary>
	private static Vector3 _CameraPos = new Vector3(8.3f, 180f, 5f);
	private static Vector3 _CameraRotate = new Vector3(90f, 45f, 0f);

	/// <summary>
	/// Panel of the scroll view. OnOpen uses its depth as the base that puts the item-info popup
	/// and the exchange panel above the list.
	/// </summary>
	private UIPanel uiScroll;

	/// <summary>
	/// These fields point at the list objects GlobalBagManager held when OnInit ran, so SetDataToSV
	/// reads those same lists rather than copies.
	/// </summary>
	List<Dress> PerpetualSkin;
	List<Dress> PerpetualWing;
	List<Dress> PerpetualSpeed;
	List<Dress> PerpetualBullet;
	List<Dress> PerpetualPendant;
	List<Dress> perpetualBody;

	List<Dress> LimitSkin;
	List<Dress> LimitWing;
	List<Dress> LimitSpeed;
	List<Dress> LimitBullet;
	List<Dress> LimitPendant;
	List<Dress> LimitBody;

	/// <summary>
	/// Tab highlight sprites in category order: skin, wing, speed, bullet, pendant, body. Index i
	/// belongs to NowBtn value i+1.
	/// </summary>
	UISprite[] BtnSprs=new UISprite[6];
	/// <summary>
	/// Selected category, 1 to 6. It is -1 before the first OnOpen, which sets it to 1.
	/// </summary>
	int NowBtn=-1;
	/// <summary>
	/// 1 selects the permanent lists and 2 selects the limited lists. SetDataToSV pushes nothing
	/// for any other value.
	/// </summary>
	int NowShowBtn=-1;
	/// <summary>
	/// Filter flag toggled by the my-have button and passed straight to the scroll-view proxy.
	/// Choosing a category resets it to false.
	/// </summary>
	bool ClickHave=false;
	/// <summary>
	/// Stays false after OnOpen until MyShopList handles the first Action_ShopBag event. While
	/// false, the category, tab, my-have and top-up buttons ignore clicks.
	/// </summary>
	bool CanBtn=false;
	/// <summary>
	/// Set true by the parameterless SetBtn one second after OnOpen, so the exit button can't close
	/// the shop while the intro is still starting.
	/// </summary>
	bool CanExitBtn=false;

	/// <summary>
	/// Only LoadEffectRank assigns it. Every other use checks it for null first, so the rank dots
	/// work without the effect.
	/// </summary>
	GameObject RankEffect;

	/// <summary>
	/// InitDress and InitRank record the last dress and rank that SetTexture rendered. Resetting
	/// them to null and -1 forces the next SetTexture call to redraw even when the same item is
	/// selected.
	/// </summary>
	Dress InitDress;
	int InitRank=-1;
	/// <summary>
	/// Owned inventory record of the selected dress. ShopInfo and ShopInfoTag set it to null when
	/// the dress is not owned, and the rank-dot handlers treat null as nothing owned.
	/// </summary>
	PsDressInfo ThisGood;// current whole good

	/// <summary>
	/// Decides in OnClickBuy whether the buy button toggles wearing or starts a purchase.
	/// </summary>
	bool HaveThisDress=false;
	/// <summary>
	/// Refreshed from GlobalBagManager.BagSp on each OnOpen. It must be set before JudgeHaveSONum
	/// or JudgeHaveSuiPian runs, since both read its Count.
	/// </summary>
	List<PsGoodsInfo> MygoodsSuiPian;

	/// <summary>
	/// JudgeBuyShop fills this split buffer in its affordability pass and reads it again in its
	/// confirm pass. Any change to one pass has to keep the other's indexes valid.
	/// </summary>
	string[] str=new string[2];
	/// <summary>
	/// Dress currently shown in the detail panel. It is replaced on each selection and cleared in
	/// OnClose.
	/// </summary>
	Dress mData;
	PsDressInfo mDressInfo;
	/// <summary>
	/// Both lists are reused: they are cleared and refilled before each hand-off to
	/// PayPopPanelProxy.
	/// </summary>
	List<GetPayGoods> PopDes=new List<GetPayGoods>();
	List<PsDressInfo> mdress=new List<PsDressInfo>();

	SnakeUIDatas mUISnakeData = new SnakeUIDatas();
	/// <summary>
	/// Remembers, for each of the skin, wings, speed, body and pendant slots, the dress last
	/// previewed and the index into its asset list. A preview of one slot can then be drawn
	/// together with the pieces previewed earlier in the other slots.
	/// </summary>
	public class SnakeUIDatas
	{
		public Dress	mSnakeGoodData = null;
		public int 	mSnakeGoodLevel = 0;

		public Dress	mSnakeWingsData = null;
		public int	mSnakeWingsLevel = 0;

		public Dress	mSnakeSpeedData = null;
		public int	mSnakeSpeedLevel = 0;

		public Dress	mSnakeBodySpeedData = null;
		public int	mSnakeBodySpeedLevel = 0;

		public Dress	mSnakePendantGoodData = null;
		public int	mSnakePendantGoodDataLevel = 0;

		/// <summary>
		/// One shared buffer. GetSnakeData refills and returns this same array on every call, so a
		/// caller's writes into it, such as SetTexture's fallback skin in data[0], last only until
		/// the next call.
		/// </summary>
		private object[] mTemp = new object[10];

		/// <summary>
		/// OnOpen calls this so that each visit starts with no remembered pieces.
		/// </summary>
		public void Clear()
		{
			mSnakeGoodData = null;
			mSnakeWingsData = null;
			mSnakeSpeedData = null;
			mSnakeBodySpeedData = null;
			mSnakePendantGoodData = null;

			mSnakeGoodLevel = 0;
			mSnakeWingsLevel = 0;
			mSnakeSpeedLevel = 0;
			mSnakeBodySpeedLevel = 0;
			mSnakePendantGoodDataLevel = 0;
		}

		/// <summary>
		/// Packs the slots as value/index pairs at indexes 0/1 skin, 2/3 wings, 4/5 speed, 6/7 body
		/// and 8/9 pendant. For a dress with more than one level, assert is a semicolon list and
		/// the stored index selects one entry: an assert of "a;b;c" with index 2 yields "c". The
		/// index must be inside that list or Split(...)[i] throws. Single-level dresses use the
		/// whole assert string and index 0.
		/// </summary>
		public object[] GetSnakeData()
		{
			if(mSnakeGoodData == null)
			{
				// An empty skin slot is null, while the other empty slots below are string.Empty.
				// SetTexture depends on this: it tests data[0] against null but the other slots
				// with Equals(string.Empty).
				mTemp[0] = null;
				mTemp[1] = 0;
			}
			else
			{
				if(mSnakeGoodData.level > 1)
				{
					mTemp[0] = mSnakeGoodData.assert.Split(';')[mSnakeGoodLevel];
					mTemp[1] = mSnakeGoodLevel;
				}
				else
				{
					mTemp[0] = mSnakeGoodData.assert;
					mTemp[1] = 0;
				}
			}

			if(mSnakeWingsData == null)
			{
				mTemp[2] = string.Empty;
				mTemp[3] = 0;
			}
			else
			{
				if(mSnakeWingsData.level > 1)
				{
					mTemp[2] = mSnakeWingsData.assert.Split(';')[mSnakeWingsLevel];
					mTemp[3] = mSnakeWingsLevel;
				}
				else
				{
					mTemp[2] = mSnakeWingsData.assert;
					mTemp[3] = 0;
				}
			}

			if(mSnakeSpeedData == null)
			{
				mTemp[4] = string.Empty;
				mTemp[5] = 0;
			}
			else
			{
				if(mSnakeSpeedData.level > 1)
				{
					mTemp[4] = mSnakeSpeedData.assert.Split(';')[mSnakeSpeedLevel];
					mTemp[5] = mSnakeSpeedLevel;
				}
				else
				{
					mTemp[4] = mSnakeSpeedData.assert;
					mTemp[5] = 0;
				}
			}

			if(mSnakeBodySpeedData == null)
			{
				mTemp[6] = string.Empty;
				mTemp[7] = 0;
			}
			else
			{
				if(mSnakeBodySpeedData.level > 1)
				{
					mTemp[6] = mSnakeBodySpeedData.assert.Split(';')[mSnakeBodySpeedLevel];
					mTemp[7] = mSnakeBodySpeedLevel;
				}
				else
				{
					mTemp[6] = mSnakeBodySpeedData.assert;
					mTemp[7] = 0;
				}
			}

			if(mSnakePendantGoodData == null)
			{
				mTemp[8] = string.Empty;
				mTemp[9] = 0;
			}
			else
			{
				if(mSnakePendantGoodData.level > 1)
				{
					mTemp[8] = mSnakePendantGoodData.assert.Split(';')[mSnakePendantGoodDataLevel];
					mTemp[9] = mSnakePendantGoodDataLevel;
				}
				else
				{
					mTemp[8] = mSnakePendantGoodData.assert;
					mTemp[9] = 0;
				}
			}

			return mTemp;
		}
	}

	public override void OnInit (GameObject obj)
	{
		mView=new ShopView(obj);
		mShopView=mView as ShopView;
		mShopViewData=new ShopViewData();
		mshopsvproxy=new ShopSVProxy();
		mshopsvproxy.OnInit(mShopView.ScrollView.gameObject);

		// Scale factor from UIManager applied to the raw screen size. For example, a
		// 1080-pixel-high screen with ratio 0.8 gives CeilToInt(864.0) = 864 as the background
		// height.
		float AutoRatio = SingletonExtendMono<UIManager>.Instance.GetScalePre();


		Vector3 bgVec = CommonUtil.V3Zero;
		int tempScale = Mathf.CeilToInt ((float)Screen.height * AutoRatio);
		mShopView._bg.height = tempScale;
		// The same pixel sizes are kept in bgVec, with x as width and z as height, and then used
		// as _BG's local scale. _bg is resized through its widget size instead, and its scale is
		// reset to one.
		bgVec.z = (float)tempScale;

		tempScale = Mathf.CeilToInt ((float)Screen.width * AutoRatio);
		mShopView._bg.width = tempScale;
		bgVec.x = (float)tempScale;

		mShopView._bg.transform.localScale=Vector3.one;
		mShopView._BG.gameObject.transform.localScale=bgVec;

		// Lets the first OnOpen play the intro without testing whether the view is already open.
		isFirst=true;

		// Each sub-proxy is initialised on its own child object of the shop view. OnOpen closes
		// both of them at the start of every visit.
		mPopGoodInfoProxy=new PopGoodInfoProxy();
		mPopGoodInfoProxy.OnInit(mShopView._PopPanel.gameObject);

		mexchangespProxy=new exchangespProxy();
		mexchangespProxy.OnInit(mShopView._exchange.gameObject);

		mShopViewData.RegistMessageHandler();

		// This order must match the 1-based NowBtn values that SetBtn compares against i+1.
		BtnSprs[0]=mShopView._SkinSpr;
		BtnSprs[1]=mShopView._WingSpr;
		BtnSprs[2]=mShopView._SpeedSpr;
		BtnSprs[3]=mShopView._BulletSpr;
		BtnSprs[4]=mShopView._PendantSpr;
		BtnSprs[5]=mShopView._BodySpr;
		UIEventListener.Get(mShopView.ExitShopBtn).onClick += OnClickExitShopBtn;
		UIEventListener.Get(mShopView.SkinBtn.gameObject).onClick += OnClickSkinBtn;
		UIEventListener.Get(mShopView.WingBtn.gameObject).onClick += OnClickWingBtn;
		UIEventListener.Get(mShopView.SpeedBtn.gameObject).onClick += OnClickSpeedBtn;
		UIEventListener.Get(mShopView.BulletBtn.gameObject).onClick += OnClickBulletBtn;
		UIEventListener.Get(mShopView.PendantBtn.gameObject).onClick += OnClickPendantBtn;
		UIEventListener.Get(mShopView.Body.gameObject).onClick += OnClickBodyBtn;
		UIEventListener.Get(mShopView._longbtn.gameObject).onClick+=OnClickLongBtn;
		UIEventListener.Get(mShopView._limitbtn.gameObject).onClick+=OnClickLimitBtn;
		UIEventListener.Get(mShopView._myhave.gameObject).onClick+=OnClickMyhaveBtn;

		UIEventListener.Get(mShopView.AddDiamondBtn).onClick+=OnClickAdd;
		UIEventListener.Get(mShopView._AddallCanSpNum).onClick+=OnClickAddAllCanSP;
		UIEventListener.Get(mShopView._pressskill).onPress+=OnPressskillTipbg;
		UIEventListener.Get(mShopView._BuyBtn.gameObject).onClick += OnClickBuy;
		UIEventListener.Get(mShopView._UpBtn.gameObject).onClick += OnClickUpBtn;
		UIEventListener.Get(mShopView._DressBtn).onClick += OnClickDress;

		// The first, middle and last rank dots (_Rank1, _Rank3, _Rank5) are the only clickable
		// ones. _Rank2 and _Rank4 exist only for five-level items.
		UIEventListener.Get(mShopView._Rank1.gameObject).onClick+=One_LevelBtn;
		UIEventListener.Get(mShopView._Rank3.gameObject).onClick+=Two_LevelBtn;
		UIEventListener.Get(mShopView._Rank5.gameObject).onClick+=Three_LevelBtn;

		UIEventListener.Get(mShopView._addLove).onClick+=OnClickAddLove;

		// Permanent lists come first, then the limited lists, both in the same category order as
		// BtnSprs.
		PerpetualSkin=GlobalBagManager.PerpetualSkin;
		PerpetualWing=GlobalBagManager.PerpetualWing;
		PerpetualSpeed=GlobalBagManager.PerpetualSpeed;
		PerpetualBullet=GlobalBagManager.PerpetualBullet;
		PerpetualPendant=GlobalBagManager.PerpetualPendant;
		perpetualBody=GlobalBagManager.perpetualBody;

		LimitSkin=GlobalBagManager.LimitSkin;
		LimitWing=GlobalBagManager.LimitWing;
		LimitSpeed=GlobalBagManager.LimitSpeed;
		LimitBullet=GlobalBagManager.LimitBullet;
		LimitPendant=GlobalBagManager.LimitPendant;
		LimitBody=GlobalBagManager.LimitBody;

		uiScroll=mShopView.ScrollView.GetComponent<UIPanel>();

		// Instance is set before OnOpen so that code reacting to events raised during the first
		// open already finds it.
		Instance=this;

		// The love-add button is hidden and the diamond top-up button shown on every init.
		mShopView._addLove.SetActive(false);
		mShopView.AddDiamondBtn.SetActive(true);
		OnOpen();
	}

	/// <summary>
	/// Asset-load callback. data[0] must be the parent Transform and data[1] a boxed int render
	/// offset, since (int)data[1] throws on any other boxed type. It adds UIEffectQueue only to the
	/// instance's direct children, bound to the parent widget. The effect starts hidden until
	/// SetEffectParent moves it under a rank dot.
	/// </summary>
	void LoadEffectRank(UnityEngine.Object obj,params System.Object[] data)
	{
		Transform parent=data[0] as Transform;
		RankEffect=UnityEngine.Object.Instantiate(obj) as GameObject;
		Transform child=RankEffect.transform;
		child.SetParent(parent.transform);
		child.localPosition=CommonUtil.V3Zero;
		child.localScale=CommonUtil.V3One;

		int num=child.childCount;
		Transform child2;
		UIEffectQueue effrender;
		int offset=(int)data[1];
		for(int i=0;i<num;i++)
		{
			child2=child.GetChild(i);
			effrender=child2.gameObject.AddComponent<UIEffectQueue>();
			effrender.basewidget=parent.gameObject;
			effrender.rendererOffset=offset;
		}
		RankEffect.SetActive(false);
	}

	/// <summary>
	/// Moves the single shared rank effect under the given sprite and shows it. It is called only
	/// after a null check on RankEffect.
	/// </summary>
	void SetEffectParent(UISprite Spr)
	{
		RankEffect.SetActive(true);
		Transform child=RankEffect.transform;
		child.SetParent(Spr.transform);
		child.localPosition=CommonUtil.V3Zero;
		child.localScale=CommonUtil.V3One;
	}

	/// <summary>
	/// Works like LoadEffectRank, but keeps no reference to the instance and leaves it active where
	/// it was attached.
	/// </summary>
	void LoadEffect(UnityEngine.Object obj,params System.Object[] data)
	{
		Transform parent=data[0] as Transform;

		GameObject test=UnityEngine.Object.Instantiate(obj) as GameObject;
		Transform child=test.transform;
		child.SetParent(parent.transform);
		child.localPosition=CommonUtil.V3Zero;
		child.localScale=CommonUtil.V3One;

		int num=child.childCount;
		Transform child2;
		UIEffectQueue effrender;
		int offset=(int)data[1];
		for(int i=0;i<num;i++)
		{
			child2=child.GetChild(i);
			effrender=child2.gameObject.AddComponent<UIEffectQueue>();
			effrender.basewidget=parent.gameObject;
			effrender.rendererOffset=offset;
		}
	}

	/// <summary>
	/// Opens the pay panel once the first bag reply has enabled the buttons.
	/// </summary>
	void OnClickAdd(GameObject go)
	{
		if(!CanBtn)
			return;
		
		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel,UIAnchorType.Center,false,true,null);
	}

	/// <summary>
	/// Opens the universal-fragment exchange panel, gated on CanBtn like the other buttons.
	/// </summary>
	void OnClickAddAllCanSP(GameObject go)
	{
		if(!CanBtn)
			return;
		mexchangespProxy.OnOpen();
	}

	/// <summary>
	/// Highlights category nowbtn, which is 1-based: nowbtn 3 lights BtnSprs[2] and dims the other
	/// five. shopbtn 1 or 2 swaps the sprites and colours of the permanent and limited tabs, and
	/// any other value leaves them as they are. It ends with SetDataToSV, which reads the fields
	/// rather than these arguments, so callers pass the fields to keep the highlight and the list
	/// in step.
	/// </summary>
	void SetBtn(int nowbtn,int shopbtn=1,bool ishave=false)
	{
		for(int i=0;i<BtnSprs.Length;i++)
		{
			if(nowbtn-1==i)
				BtnSprs[i].spriteName="fs_biaodi1";
			else
				BtnSprs[i].spriteName="fs_biaodi2";
		}

		if(shopbtn==1)
		{
			mShopView._longbtn.spriteName=TextData.ShopBtnsecondDown;
			mShopView._limitbtn.spriteName=TextData.ShopBtnsecondUp;
			mShopView._longlabel.color=ColorConvertTool.Intance.HexToColor(TextData.ShopBtnsecondDownColor);
			mShopView._limitlab.color=ColorConvertTool.Intance.HexToColor(TextData.ShopBtnsecondUpColor);
		}
		else if(shopbtn==2)
		{
			mShopView._longbtn.spriteName=TextData.ShopBtnsecondUp;
			mShopView._limitbtn.spriteName=TextData.ShopBtnsecondDown;
			mShopView._longlabel.color=ColorConvertTool.Intance.HexToColor(TextData.ShopBtnsecondUpColor);
			mShopView._limitlab.color=ColorConvertTool.Intance.HexToColor(TextData.ShopBtnsecondDownColor);
		}

		if(ishave)
		{
			mShopView._myhave.spriteName=TextData.ShopBtnMyHaveDown;
		}
		else
		{
			mShopView._myhave.spriteName=TextData.ShopBtnMyHaveUp;
		}

		SetDataToSV();
	}

	/// <summary>
	/// Chooses the list from NowBtn and NowShowBtn. The third argument is the dress type code for
	/// each category: 1, 2, 3, 6, 8, 10. These are the same codes SetTexture switches on. The
	/// fourth argument is true only for the permanent lists.
	/// </summary>
	void SetDataToSV()
	{
		if(NowBtn==1)
		{
			if(NowShowBtn==1)
			{
				mshopsvproxy.SetData(PerpetualSkin,ClickHave,1,true);
			}
			else if(NowShowBtn==2)
			{
				mshopsvproxy.SetData(LimitSkin,ClickHave,1,false);
			}
		}
		else if(NowBtn==2)
		{
			if(NowShowBtn==1)
			{
				mshopsvproxy.SetData(PerpetualWing,ClickHave,2,true);
			}
			else if(NowShowBtn==2)
			{
				mshopsvproxy.SetData(LimitWing,ClickHave,2,false);
			}
		}
		else if(NowBtn==3)
		{
			if(NowShowBtn==1)
			{
				mshopsvproxy.SetData(PerpetualSpeed,ClickHave,3,true);
			}
			else if(NowShowBtn==2)
			{
				mshopsvproxy.SetData(LimitSpeed,ClickHave,3,false);
			}
		}
		else if(NowBtn==4)
		{
			if(NowShowBtn==1)
			{
				mshopsvproxy.SetData(PerpetualBullet,ClickHave,6,true);
			}
			else if(NowShowBtn==2)
			{
				mshopsvproxy.SetData(LimitBullet,ClickHave,6,false);
			}
		}
		else if(NowBtn==5)
		{
			if(NowShowBtn==1)
			{
				mshopsvproxy.SetData(PerpetualPendant,ClickHave,8,true);
			}
			else if(NowShowBtn==2)
			{
				mshopsvproxy.SetData(LimitPendant,ClickHave,8,false);
			}
		}
		else if(NowBtn==6)
		{
			if(NowShowBtn==1)
			{
				mshopsvproxy.SetData(perpetualBody,ClickHave,10,true);
			}
			else if(NowShowBtn==2)
			{
				mshopsvproxy.SetData(LimitBody,ClickHave,10,false);
			}
		}
	}

	/// <summary>
	/// Each category handler ignores a click on the category that is already selected, or any click
	/// before CanBtn. It then clears the owned-only filter and keeps the current permanent/limited
	/// tab.
	/// </summary>
	void OnClickSkinBtn(GameObject go)
	{
		if(NowBtn==1)
			return;

		if(!CanBtn)
			return;

		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		NowBtn=1;
		ClickHave=false;
		SetBtn(NowBtn,NowShowBtn,ClickHave);
	}

	/// <summary>
	/// Same pattern as OnClickSkinBtn, for category 2.
	/// </summary>
	void OnClickWingBtn(GameObject go)
	{
		if(NowBtn==2)
			return;

		if(!CanBtn)
			return;

		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		NowBtn=2;
		ClickHave=false;
		SetBtn(NowBtn,NowShowBtn,ClickHave);
	}

	/// <summary>
	/// Same pattern as OnClickSkinBtn, for category 3.
	/// </summary>
	void OnClickSpeedBtn(GameObject go)
	{
		if(NowBtn==3)
			return;

		if(!CanBtn)
			return;

		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		NowBtn=3;
		ClickHave=false;
		SetBtn(NowBtn,NowShowBtn,ClickHave);
	}

	/// <summary>
	/// Same pattern as OnClickSkinBtn, for category 4, which the list proxy receives as type 6.
	/// </summary>
	void OnClickBulletBtn(GameObject go)
	{
		if(NowBtn==4)
			return;

		if(!CanBtn)
			return;

		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		NowBtn=4;
		ClickHave=false;
		SetBtn(NowBtn,NowShowBtn,ClickHave);
	}

	/// <summary>
	/// Same pattern as OnClickSkinBtn, for category 5, which the list proxy receives as type 8.
	/// </summary>
	void OnClickPendantBtn(GameObject go)
	{
		if(NowBtn==5)
			return;

		if(!CanBtn)
			return;

		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		NowBtn=5;
		ClickHave=false;
		SetBtn(NowBtn,NowShowBtn,ClickHave);
	}

	/// <summary>
	/// Same pattern as OnClickSkinBtn, for category 6, which the list proxy receives as type 10.
	/// </summary>
	void OnClickBodyBtn(GameObject go)
	{
		if(NowBtn==6)
			return;

		if(!CanBtn)
			return;

		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		NowBtn=6;
		ClickHave=false;
		SetBtn(NowBtn,NowShowBtn,ClickHave);
	}

	/// <summary>
	/// Switches to the permanent lists. Clearing InitDress and InitRank makes the next SetTexture
	/// call redraw, even if the same dress ends up selected.
	/// </summary>
	void OnClickLongBtn(GameObject go)
	{
		if(!CanBtn)
			return;

		if(NowShowBtn==1)
			return;

		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		InitDress=null;
		InitRank=-1;
		NowShowBtn=1;
		SetBtn(NowBtn,NowShowBtn,ClickHave);
	}

	/// <summary>
	/// Switches to the limited lists, with the same preview reset as OnClickLongBtn.
	/// </summary>
	void OnClickLimitBtn(GameObject go)
	{
		if(!CanBtn)
			return;

		if(NowShowBtn==2)
			return;

		InitDress=null;
		InitRank=-1;

		Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
		NowShowBtn=2;
		SetBtn(NowBtn,NowShowBtn,ClickHave);
	}

	/// <summary>
	/// Toggles the owned-only filter on every click and forces a preview redraw the same way the
	/// tab buttons do.
	/// </summary>
	void OnClickMyhaveBtn(GameObject go)
	{
		if(!CanBtn)
			return;

		if(ClickHave)
			ClickHave=false;
		else
			ClickHave=true;

		InitDress=null;
		InitRank=-1;

		/*Guide*/
		if(GuideProxy.Instance!=null)
		{
			// While the OpenBox guide is at step 15, the handler also switches to the limited tab
			// before refreshing and returns early.
			if(GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox,15))
			{
				NowShowBtn=2;
				SetBtn(NowBtn,NowShowBtn,ClickHave);
				return ;
			}                            
		}
		/*Guide*/

		SetBtn(NowBtn,NowShowBtn,ClickHave);
	}

	/// <summary>
	/// Marks the first rank dot as the clicked one and shows the middle and last dots as owned or
	/// not. It compares ThisGood.level with the item's level count, but only when ThisGood is this
	/// same dress. For example, a five-level item owned at level 4 passes the &gt;=3 test, so the
	/// middle dot shows owned and the last does not. mData must be set, since it is read without a
	/// null check.
	/// </summary>
	void One_LevelBtn(GameObject go)
	{
		if(ThisGood!=null)
		{
			if(mData.id==ThisGood.dressId)
			{
				if(mData.level==3)
				{
					if(ThisGood.level==3)
					{
						mShopView._Rank1.spriteName=TextData.ShopClickRank;
						mShopView._Rank3.spriteName=TextData.ShopHaveRank;
						mShopView._Rank5.spriteName=TextData.ShopHaveRank;
					}
					else if(ThisGood.level==2)
					{
						mShopView._Rank1.spriteName=TextData.ShopClickRank;
						mShopView._Rank3.spriteName=TextData.ShopHaveRank;
						mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;
					}
					else
					{
						mShopView._Rank1.spriteName=TextData.ShopClickRank;
						mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
						mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;
					}
				}
				else
				{
					if(ThisGood.level==5)
					{
						mShopView._Rank1.spriteName=TextData.ShopClickRank;
						mShopView._Rank3.spriteName=TextData.ShopHaveRank;
						mShopView._Rank5.spriteName=TextData.ShopHaveRank;
					}
					else if(ThisGood.level>=3)
					{
						mShopView._Rank1.spriteName=TextData.ShopClickRank;
						mShopView._Rank3.spriteName=TextData.ShopHaveRank;
						mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;
					}
					else
					{
						mShopView._Rank1.spriteName=TextData.ShopClickRank;
						mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
						mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;
					}
				}
			}
			else
			{
				mShopView._Rank1.spriteName=TextData.ShopClickRank;
				mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;
			}
		}
		else 
		{
			mShopView._Rank1.spriteName=TextData.ShopClickRank;
			mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
			mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;
		}
		// Skill text and preview both use asset index 0. ShowLast false makes the preview show
		// this item even if its slot remembers another piece.
		SetSkillDes(mData);
		SetTexture(mData,0,false);
	}

	/// <summary>
	/// The middle dot maps to asset and skill index 1 for three-level items and index 2 for
	/// five-level items. For example, the middle dot of a five-level item is level 3, which is the
	/// third entry in the semicolon lists. When a different dress is owned, the first dot shows as
	/// owned, whereas with nothing owned it shows as not owned.
	/// </summary>
	void Two_LevelBtn(GameObject go)
	{
		if(ThisGood!=null)
		{
			if(mData.id==ThisGood.dressId)
			{
				if(mData.level==3)
				{
					if(ThisGood.level==3)
					{
						mShopView._Rank1.spriteName=TextData.ShopHaveRank;
						mShopView._Rank3.spriteName=TextData.ShopClickRank;
						mShopView._Rank5.spriteName=TextData.ShopHaveRank;
					}
					else if(ThisGood.level==2)
					{
						mShopView._Rank1.spriteName=TextData.ShopHaveRank;
						mShopView._Rank3.spriteName=TextData.ShopClickRank;
						mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;
					}
					else
					{
						mShopView._Rank1.spriteName=TextData.ShopHaveRank;
						mShopView._Rank3.spriteName=TextData.ShopClickRank;
						mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;
					}
				}
				else
				{
					if(ThisGood.level==5)
					{
						mShopView._Rank1.spriteName=TextData.ShopHaveRank;
						mShopView._Rank3.spriteName=TextData.ShopClickRank;
						mShopView._Rank5.spriteName=TextData.ShopHaveRank;
					}
					else if(ThisGood.level>=3)
					{
						mShopView._Rank1.spriteName=TextData.ShopHaveRank;
						mShopView._Rank3.spriteName=TextData.ShopClickRank;
						mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;
					}
					else
					{
						mShopView._Rank1.spriteName=TextData.ShopHaveRank;
						mShopView._Rank3.spriteName=TextData.ShopClickRank;
						mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;
					}
				}
			}
			else
			{
				mShopView._Rank1.spriteName=TextData.ShopHaveRank;
				mShopView._Rank3.spriteName=TextData.ShopClickRank;
				mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;
			}
		}
		else 
		{
			mShopView._Rank1.spriteName=TextData.ShopNoHaveRank;
			mShopView._Rank3.spriteName=TextData.ShopClickRank;
			mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;
		}
		// Items whose level count is neither 3 nor 5 get the new dot sprites but no skill or
		// preview change.
		if(mData.level==3)
		{
			SetSkillDes(mData,1);
			SetTexture(mData,1,false);
		}
		else if(mData.level==5)
		{
			SetSkillDes(mData,2);
			SetTexture(mData,2,false);
		}
	}

	void OnClickAddLove(GameObject go)
	{
	}

	/// <summary>
	/// The last dot maps to index 2 for three-level items and index 4 for five-level items, which
	/// is the final entry of the item's semicolon asset list.
	/// </summary>
	void Three_LevelBtn(GameObject go)
	{
		if(ThisGood!=null)
		{
			if(mData.id==ThisGood.dressId)
			{
				if(mData.level==3)
				{
					if(ThisGood.level==3)
					{
						mShopView._Rank1.spriteName=TextData.ShopHaveRank;
						mShopView._Rank3.spriteName=TextData.ShopHaveRank;
						mShopView._Rank5.spriteName=TextData.ShopClickRank;
					}
					else if(ThisGood.level==2)
					{
						mShopView._Rank1.spriteName=TextData.ShopHaveRank;
						mShopView._Rank3.spriteName=TextData.ShopHaveRank;
						mShopView._Rank5.spriteName=TextData.ShopClickRank;
					}
					else
					{
						mShopView._Rank1.spriteName=TextData.ShopHaveRank;
						mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
						mShopView._Rank5.spriteName=TextData.ShopClickRank;
					}
				}
				else
				{
					if(ThisGood.level==5)
					{
						mShopView._Rank1.spriteName=TextData.ShopHaveRank;
						mShopView._Rank3.spriteName=TextData.ShopHaveRank;
						mShopView._Rank5.spriteName=TextData.ShopClickRank;
					}
					else if(ThisGood.level>=3)
					{
						mShopView._Rank1.spriteName=TextData.ShopHaveRank;
						mShopView._Rank3.spriteName=TextData.ShopHaveRank;
						mShopView._Rank5.spriteName=TextData.ShopClickRank;
					}
					else
					{
						mShopView._Rank1.spriteName=TextData.ShopHaveRank;
						mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
						mShopView._Rank5.spriteName=TextData.ShopClickRank;
					}
				}
			}
			else
			{
				mShopView._Rank1.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank5.spriteName=TextData.ShopClickRank;
			}
		}
		else
		{
			mShopView._Rank1.spriteName=TextData.ShopNoHaveRank;
			mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
			mShopView._Rank5.spriteName=TextData.ShopClickRank;
		}
		if(mData.level==3)
		{
			SetSkillDes(mData,2);
			SetTexture(mData,2,false);
		}
		else if(mData.level==5)
		{
			SetSkillDes(mData,4);
			SetTexture(mData,4,false);
		}
	}

	/// <summary>
	/// Hold-to-show tip: it is active while the button is pressed and hidden on release. The
	/// activeInHierarchy checks skip the SetActive call when the state already matches.
	/// </summary>
	void OnPressskillTipbg(GameObject go,bool isPress)
	{
		if(isPress)
		{
			if(!mShopView._skillTipbg.gameObject.activeInHierarchy)
			{
				mShopView._skillTipbg.gameObject.SetActive(true);
			}
		}
		else
		{
			if(mShopView._skillTipbg.gameObject.activeInHierarchy)
			{
				mShopView._skillTipbg.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Opens the item-info popup for the selected dress. The popup is opened before SetData
	/// receives the dress.
	/// </summary>
	void OnClickUpBtn(GameObject go)
	{
		mPopGoodInfoProxy.OnOpen();

		mPopGoodInfoProxy.SetData(mData);
	}

	/// <summary>
	/// For an owned dress, the button toggles wearing. For an unowned dress with obtainType 2,
	/// which is paid in fragments, it opens the item-info popup. Every other unowned dress goes
	/// through the affordability and confirm flow in JudgeBuyShop.
	/// </summary>
	void OnClickBuy(GameObject go)
	{
		if(HaveThisDress)
		{
			OnClickGetGoodsSureBtn();
		}
		else
		{
			if(mData.obtainType == 2)
			{
				mPopGoodInfoProxy.OnOpen();
				mPopGoodInfoProxy.SetData(mData);
			}
			else
			{
				JudgeBuyShop();
			}
		}
	}

	void OnClickDress(GameObject go)
	{
		OnClickGetGoodsSureBtn();
	}

	/// <summary>
	/// Ignored until CanExitBtn turns true one second after opening. The UISnake preview is cleared
	/// before the UI manager closes the shop.
	/// </summary>
	void OnClickExitShopBtn(GameObject go)
	{
		if(CanExitBtn)
		{
			Singleton<UISnake>.Instance.Clear();
			Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
			SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Shop);
		}
	}

	/// <summary>
	/// Sends the inventory record id, not the dress id, with false when the dress is currently worn
	/// (dressing 1) and true otherwise. The reply is handled by DressUse.
	/// </summary>
	void OnClickGetGoodsSureBtn()
	{
		if(ThisGood == null)
			return ;

		if(ThisGood.dressing == 1)
			Singleton<NetMessageSendManager>.Instance.GetDressUse(ThisGood.id,false);
		else
			Singleton<NetMessageSendManager>.Instance.GetDressUse(ThisGood.id,true);
	}

	/// <summary>
	/// Rank is the item's level count (3 or 5), or -1 for no rank display. myrank is the owned
	/// level, with 0 meaning none. The three-level layout hides _Rank2 and _Rank4, and both layouts
	/// use lock and ok markers only on dots 1, 3 and 5. For example, Rank 5 with myrank 4 marks
	/// dots 1 to 4 as owned, fills the lines up to _Rank34Line, and leaves dot 5 locked. Values
	/// outside the listed cases leave the previous sprites in place.
	/// </summary>
	void SetRankShow(int Rank,int myrank=0)
	{
		mShopView._RankBG.SetActive(true);
		mShopView._NoRank.SetActive(false);
		// The effect is hidden first, so it appears only where a branch reparents it. For
		// five-level items that happens at owned levels 1, 3 and 5, but not at 2 or 4.
		if(RankEffect!=null)
			RankEffect.SetActive(false);
		if(Rank==3)
		{
			mShopView._Rank2.gameObject.SetActive(false);
			mShopView._Rank4.gameObject.SetActive(false);

			mShopView._Rank1Lab.text="1级";
			mShopView._Rank3Lab.text="2级";
			mShopView._Rank5Lab.text="3级";

			if(myrank==1)
			{
				if(RankEffect!=null)
					SetEffectParent(mShopView._Rank1);
				mShopView._Rank1.spriteName=TextData.ShopHaveRank;
				mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;

				mShopView._Rank12Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank23Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank34Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank45Line.spriteName=TextData.ShopGoodNoHaveLine;

				mShopView._Rank1lock.SetActive(false);
				mShopView._Rank3lock.SetActive(true);
				mShopView._Rank5lock.SetActive(true);
				mShopView._Rank1ok.SetActive(true);
				mShopView._Rank3ok.SetActive(false);
				mShopView._Rank5ok.SetActive(false);
			}
			else if(myrank==2)
			{
				if(RankEffect!=null)
					SetEffectParent(mShopView._Rank3);
				mShopView._Rank1.spriteName=TextData.ShopHaveRank;
				mShopView._Rank3.spriteName=TextData.ShopHaveRank;
				mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;

				mShopView._Rank12Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank23Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank34Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank45Line.spriteName=TextData.ShopGoodNoHaveLine;

				mShopView._Rank1lock.SetActive(false);
				mShopView._Rank3lock.SetActive(false);
				mShopView._Rank5lock.SetActive(true);
				mShopView._Rank1ok.SetActive(true);
				mShopView._Rank3ok.SetActive(true);
				mShopView._Rank5ok.SetActive(false);
			}
			else if(myrank==3)
			{
				if(RankEffect!=null)
					SetEffectParent(mShopView._Rank5);
				mShopView._Rank1.spriteName=TextData.ShopHaveRank;
				mShopView._Rank3.spriteName=TextData.ShopHaveRank;
				mShopView._Rank5.spriteName=TextData.ShopHaveRank;

				mShopView._Rank12Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank23Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank34Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank45Line.spriteName=TextData.ShopGoodHaveLine;

				mShopView._Rank1lock.SetActive(false);
				mShopView._Rank3lock.SetActive(false);
				mShopView._Rank5lock.SetActive(false);
				mShopView._Rank1ok.SetActive(true);
				mShopView._Rank3ok.SetActive(true);
				mShopView._Rank5ok.SetActive(true);
			}
			else if(myrank==0)
			{
				mShopView._Rank1.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;

				mShopView._Rank12Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank23Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank34Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank45Line.spriteName=TextData.ShopGoodNoHaveLine;

				mShopView._Rank1lock.SetActive(true);
				mShopView._Rank3lock.SetActive(true);
				mShopView._Rank5lock.SetActive(true);
				mShopView._Rank1ok.SetActive(false);
				mShopView._Rank3ok.SetActive(false);
				mShopView._Rank5ok.SetActive(false);
			}
		}
		else if(Rank==5)
		{
			mShopView._Rank2.gameObject.SetActive(true);
			mShopView._Rank4.gameObject.SetActive(true);

			mShopView._Rank1Lab.text="1级";
			mShopView._Rank3Lab.text="3级";
			mShopView._Rank5Lab.text="5级";

			if(myrank==1)
			{
				if(RankEffect!=null)
					SetEffectParent(mShopView._Rank1);
				mShopView._Rank1.spriteName=TextData.ShopHaveRank;
				mShopView._Rank2.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank4.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;

				mShopView._Rank12Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank23Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank34Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank45Line.spriteName=TextData.ShopGoodNoHaveLine;

				mShopView._Rank1lock.SetActive(false);
				mShopView._Rank3lock.SetActive(true);
				mShopView._Rank5lock.SetActive(true);
				mShopView._Rank1ok.SetActive(true);
				mShopView._Rank3ok.SetActive(false);
				mShopView._Rank5ok.SetActive(false);
			}
			else if(myrank==2)
			{
				mShopView._Rank1.spriteName=TextData.ShopHaveRank;
				mShopView._Rank2.spriteName=TextData.ShopHaveRank;
				mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank4.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;

				mShopView._Rank12Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank23Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank34Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank45Line.spriteName=TextData.ShopGoodNoHaveLine;

				mShopView._Rank1lock.SetActive(false);
				mShopView._Rank3lock.SetActive(true);
				mShopView._Rank5lock.SetActive(true);
				mShopView._Rank1ok.SetActive(true);
				mShopView._Rank3ok.SetActive(false);
				mShopView._Rank5ok.SetActive(false);
			}
			else if(myrank==3)
			{
				if(RankEffect!=null)
					SetEffectParent(mShopView._Rank3);
				mShopView._Rank1.spriteName=TextData.ShopHaveRank;
				mShopView._Rank2.spriteName=TextData.ShopHaveRank;
				mShopView._Rank3.spriteName=TextData.ShopHaveRank;
				mShopView._Rank4.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;

				mShopView._Rank12Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank23Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank34Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank45Line.spriteName=TextData.ShopGoodNoHaveLine;

				mShopView._Rank1lock.SetActive(false);
				mShopView._Rank3lock.SetActive(false);
				mShopView._Rank5lock.SetActive(true);
				mShopView._Rank1ok.SetActive(true);
				mShopView._Rank3ok.SetActive(true);
				mShopView._Rank5ok.SetActive(false);
			}
			else if(myrank==4)
			{
				mShopView._Rank1.spriteName=TextData.ShopHaveRank;
				mShopView._Rank2.spriteName=TextData.ShopHaveRank;
				mShopView._Rank3.spriteName=TextData.ShopHaveRank;
				mShopView._Rank4.spriteName=TextData.ShopHaveRank;
				mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;

				mShopView._Rank12Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank23Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank34Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank45Line.spriteName=TextData.ShopGoodNoHaveLine;

				mShopView._Rank1lock.SetActive(false);
				mShopView._Rank3lock.SetActive(false);
				mShopView._Rank5lock.SetActive(true);
				mShopView._Rank1ok.SetActive(true);
				mShopView._Rank3ok.SetActive(true);
				mShopView._Rank5ok.SetActive(false);
			}
			else if(myrank==5)
			{
				if(RankEffect!=null)
					SetEffectParent(mShopView._Rank5);
				mShopView._Rank1.spriteName=TextData.ShopHaveRank;
				mShopView._Rank2.spriteName=TextData.ShopHaveRank;
				mShopView._Rank3.spriteName=TextData.ShopHaveRank;
				mShopView._Rank4.spriteName=TextData.ShopHaveRank;
				mShopView._Rank5.spriteName=TextData.ShopHaveRank;

				mShopView._Rank12Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank23Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank34Line.spriteName=TextData.ShopGoodHaveLine;
				mShopView._Rank45Line.spriteName=TextData.ShopGoodHaveLine;

				mShopView._Rank1lock.SetActive(false);
				mShopView._Rank3lock.SetActive(false);
				mShopView._Rank5lock.SetActive(false);
				mShopView._Rank1ok.SetActive(true);
				mShopView._Rank3ok.SetActive(true);
				mShopView._Rank5ok.SetActive(true);
			}
			else if(myrank==0)
			{
				mShopView._Rank1.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank2.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank3.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank4.spriteName=TextData.ShopNoHaveRank;
				mShopView._Rank5.spriteName=TextData.ShopNoHaveRank;

				mShopView._Rank12Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank23Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank34Line.spriteName=TextData.ShopGoodNoHaveLine;
				mShopView._Rank45Line.spriteName=TextData.ShopGoodNoHaveLine;

				mShopView._Rank1lock.SetActive(true);
				mShopView._Rank3lock.SetActive(true);
				mShopView._Rank5lock.SetActive(true);
				mShopView._Rank1ok.SetActive(false);
				mShopView._Rank3ok.SetActive(false);
				mShopView._Rank5ok.SetActive(false);
			}
		}
		else if(Rank==-1)
		{
			// Single-level items show the no-rank panel instead of the dots.
			mShopView._RankBG.SetActive(false);
			mShopView._NoRank.SetActive(true);
		}
	}

	/// <summary>
	/// Shows the skill panel, or hides it when skillId is empty. For multi-level items, skillId is
	/// a semicolon list indexed by rank: "s1;s2;s3" with rank 1 picks "s2". Single-level items
	/// always use entry 0. When a skill is found, the tip background is sized to the description
	/// height plus 20 and then hidden until OnPressskillTipbg shows it.
	/// </summary>
	void SetSkillDes(Dress dress,int rank=0)
	{
		mShopView._skillbg.SetActive(true);
		mShopView._skillTipbg.gameObject.SetActive(true);
		if(dress.level>1)
		{
			if(string.IsNullOrEmpty(dress.skillId))
			{
				mShopView._skillbg.SetActive(false);
			}
			else
			{
				string itemType;
				itemType=dress.skillId.Split(';')[rank];
				mShopView._skillname.text=Singleton<SkillManager>.Instance.GetAllName(itemType);
				mShopView._skillDes.text=Singleton<SkillManager>.Instance.GetDes(itemType);

				mShopView._skillTipbg.height=mShopView._skillDes.height+20;
				mShopView._skillTipbg.gameObject.SetActive(false);
			}
		}
		else
		{
			if(string.IsNullOrEmpty(dress.skillId))
			{
				mShopView._skillbg.SetActive(false);
			}
			else
			{
				string itemType;
				itemType=dress.skillId.Split(';')[0];
				mShopView._skillname.text=Singleton<SkillManager>.Instance.GetAllName(itemType);
				mShopView._skillDes.text=Singleton<SkillManager>.Instance.GetDes(itemType);

				mShopView._skillTipbg.height=mShopView._skillDes.height+20;
				mShopView._skillTipbg.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Finds the first worn dress in DressList that DressDataManager reports as a skin and stores
	/// its asset in PlayerInfoManager.SnakeSkin. For a multi-level skin, the owned level picks the
	/// entry: level 2 of "a;b;c" gives "b". If no worn skin is found, SnakeSkin becomes empty.
	/// </summary>
	void GetPlayerSnake()
	{
		int Length=GlobalBagManager.DressList.Count;
		for(int i=0;i<Length;i++)
		{
			if(GlobalBagManager.DressList[i].dressing==1)
			{
				string id=GlobalBagManager.DressList[i].dressId;
				if(Singleton<DressDataManager>.Instance.IsSkin(id))
				{
					Dress good;
					good=Singleton<DressDataManager>.Instance.GetDress(id) as Dress;
					if(good.level>1)
					{
						Singleton<PlayerInfoManager>.Instance.SnakeSkin=good.assert.Split(';')[GlobalBagManager.DressList[i].level-1];
					}
					else
					{
						Singleton<PlayerInfoManager>.Instance.SnakeSkin = good.assert;
					}
					return;
				}
			}
		}
		Singleton<PlayerInfoManager>.Instance.SnakeSkin=string.Empty;
	}

	/// <summary>
	/// Rebuilds the UISnake preview and renders it into _Texture. A repeat call with the same dress
	/// id and rank returns at once. Types 1, 2, 3, 10 and 8 (skin, wings, speed, body, pendant)
	/// build a whole snake from this item plus the pieces remembered in mUISnakeData, then record
	/// this item in its slot. Types 6 and 5 call InitBullet and InitDieFood instead and remember
	/// nothing. When ShowLast is true, a piece already remembered for the slot wins over this item.
	/// Every call in this class passes false.
	/// </summary>
	public void SetTexture(Dress good,int Rank=0,bool ShowLast=true)
	{
		if(good==null)
			return;

		if(InitDress!=null)
		{
			if(InitDress.id == good.id && InitRank == Rank)
				return;
		}

		InitDress=good;
		InitRank=Rank;
		// Refreshes SnakeSkin before the branches below, since the non-skin previews fall back to
		// it when no skin has been previewed.
		GetPlayerSnake();

		mShopView._Texture.gameObject.SetActive(true);
		// data is the shared mTemp buffer, so the data[0] fallback written below changes it only
		// until the next GetSnakeData call.
		object[] data = mUISnakeData.GetSnakeData();
		// Every Init call passes arguments in this order: skin, wings, speed, the wings index
		// taken from data[3], body, pendant. The skin branch keeps every slot except the skin from
		// memory.
		if(good.type==1)
		{
			if(good.level>1)
			{
				if(ShowLast)
				{
					if(data[0] == null)
						Singleton<UISnake>.Instance.Init(good.assert.Split(';')[Rank],(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8]);
					else
						Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8]);
				}
				else
					Singleton<UISnake>.Instance.Init(good.assert.Split(';')[Rank],(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8]);
			}
			else
			{
				if(ShowLast)
				{
					if(data[0] == null)
						Singleton<UISnake>.Instance.Init(good.assert,(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8]);
					else
						Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8]);
				}
				else
					Singleton<UISnake>.Instance.Init(good.assert,(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8]);

			}

			// The skin is remembered only after rendering, so later previews of other slots are
			// drawn on this skin.
			mUISnakeData.mSnakeGoodData = good;
			mUISnakeData.mSnakeGoodLevel = Rank;
			mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0,"UISnake",20,_CameraPos,_CameraRotate,CameraClearFlags.Skybox);
		}
		else if(good.type==6)
		{
			if(good.level>1)
			{
				Singleton<UISnake>.Instance.InitBullet(good.assert.Split(';')[Rank]);
			}
			else
			{
				Singleton<UISnake>.Instance.InitBullet(good.assert);
			}
			mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0,"UISnake",20,_CameraPos,_CameraRotate,CameraClearFlags.Skybox);
		}
		else if(good.type==2)
		{
			// With no previewed skin, wings are shown on the skin the player is currently wearing.
			if(data[0] == null)
				data[0] = Singleton<PlayerInfoManager>.Instance.SnakeSkin;

			// A multi-level wing passes its own rank as the wings-index argument in place of
			// data[3], so the preview matches the chosen dot.
			if(good.level>1)
			{
				if(ShowLast)
				{
					if(data[2].Equals(string.Empty))
						Singleton<UISnake>.Instance.Init((string)data[0],good.assert.Split(';')[Rank],(string)data[4],Rank,(string)data[6],(string)data[8],1);
					else
						Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8],1);
				}
				else
					Singleton<UISnake>.Instance.Init((string)data[0],good.assert.Split(';')[Rank],(string)data[4],Rank,(string)data[6],(string)data[8],1);
			}
			else
			{
				// A single-level wing with ShowLast true draws whatever wings are remembered, even
				// an empty slot. The false path draws this wing with the given rank.
				if(ShowLast)
				{
					Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8],1);
				}
				else
				{
					Singleton<UISnake>.Instance.Init((string)data[0],good.assert,(string)data[4],Rank,(string)data[6],(string)data[8],1);
				}
			}

			mUISnakeData.mSnakeWingsData = good;
			mUISnakeData.mSnakeWingsLevel = Rank;
			mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0,"UISnake",20,_CameraPos,_CameraRotate,CameraClearFlags.Skybox);
		}
		else if(good.type==3)
		{
			if(data[0] == null)
				data[0] = Singleton<PlayerInfoManager>.Instance.SnakeSkin;

			if(good.level>1)
			{
				if(ShowLast)
				{
					if(data[4].Equals(string.Empty))
						Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],good.assert.Split(';')[Rank],(int)data[3],(string)data[6],(string)data[8],2);
					else
						Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8],2);
				}
				else
					Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],good.assert.Split(';')[Rank],(int)data[3],(string)data[6],(string)data[8],2);
			}
			else
			{
				if(ShowLast)
				{
					Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8],2);
				}
				else
				{
					Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],good.assert,(int)data[3],(string)data[6],(string)data[8],2);
				}
			}

			mUISnakeData.mSnakeSpeedData = good;
			mUISnakeData.mSnakeSpeedLevel = Rank;
			mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0,"UISnake",20,_CameraPos,_CameraRotate,CameraClearFlags.Skybox);
		}
		else if(good.type==5)
		{
			if(good.level>1)
			{
				Singleton<UISnake>.Instance.InitDieFood(good.assert.Split(';')[Rank]);
			}
			else
			{
				Singleton<UISnake>.Instance.InitDieFood(good.assert);
			}
			mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0,"UISnake",20,_CameraPos,_CameraRotate,CameraClearFlags.Skybox);
		}
		else if(good.type==10)
		{
			if(data[0] == null)
				data[0] = Singleton<PlayerInfoManager>.Instance.SnakeSkin;

			if(good.level>1)
			{
				if(ShowLast)
				{
					if(data[6].Equals(string.Empty))
						Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],good.assert.Split(';')[Rank],(string)data[8],1);
					else
						Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8],1);
				}
				else
					Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],good.assert.Split(';')[Rank],(string)data[8],1);
			}
			else
			{
				if(ShowLast)
				{
					Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8],1);
				}
				else
				{
					Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],good.assert,(string)data[8],1);
				}
			}
			mUISnakeData.mSnakeBodySpeedData = good;
			mUISnakeData.mSnakeBodySpeedLevel = Rank;
			mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0,"UISnake",20,_CameraPos,_CameraRotate,CameraClearFlags.Skybox);
		}
		else if(good.type==8)
		{
			if(data[0] == null)
				data[0] = Singleton<PlayerInfoManager>.Instance.SnakeSkin;

			if(good.level>1)
			{
				if(ShowLast)
				{
					if(data[8].Equals(string.Empty))
						Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],good.assert.Split(';')[Rank],1);
					else
						Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8],1);
				}
				else
					Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],good.assert.Split(';')[Rank],1);
			}
			else
			{
				if(ShowLast)
				{
					Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],(string)data[8],1);
				}
				else
				{
					Singleton<UISnake>.Instance.Init((string)data[0],(string)data[2],(string)data[4],(int)data[3],(string)data[6],good.assert,1);
				}
			}
			mUISnakeData.mSnakePendantGoodData = good;
			mUISnakeData.mSnakePendantGoodDataLevel = Rank;
			mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0,"UISnake",20,_CameraPos,_CameraRotate,CameraClearFlags.Skybox);
		}
	}

	/// <summary>
	/// Re-reads ownership of mData after a wear change and relabels the buy and dress buttons for
	/// worn or not worn. ThisGood is assigned only when a match is found. A dress that is not owned
	/// only hides the dress button.
	/// </summary>
	void SetDressing()
	{
		bool flag=false;
		if(GlobalBagManager.DressList!=null)
		{
			int length=GlobalBagManager.DressList.Count;
			for(int i=0;i<length;i++)
			{
				if(GlobalBagManager.DressList[i].dressId==mData.id)
				{
					flag=true;
					ThisGood=GlobalBagManager.DressList[i];
					break;
				}
			}
		}
		HaveThisDress = flag;
		if(flag)
		{
			if(ThisGood.dressing==1)
			{
				mShopView._BuyBtn.spriteName = "ty_anniu1";
				mShopView._BuyMidLab.color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatGetBtnCanColor);
				mShopView._DressLab.text="卸下";
				mShopView._BuyMidLab.text="卸下";
			}
			else
			{
				mShopView._BuyBtn.spriteName = "ty_lananniu1";
				mShopView._BuyMidLab.color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatClickUpColor);
				mShopView._DressLab.text="穿戴";
				mShopView._BuyMidLab.text="穿戴";
			}
		}
		else
		{
			mShopView._DressBtn.SetActive(false);
		}
	}

	/// <summary>
	/// Fills the detail panel much like ShopInfo. Outside a running guide, though, it swaps the
	/// chosen item for the dress already remembered in that slot, for types 1, 2, 3, 8 and 10, so
	/// the panel keeps showing what the preview shows. A null argument only hides the preview.
	/// </summary>
	public void ShopInfoTag(System.Object obj)
	{
		if(obj==null)
		{
			mShopView._Texture.gameObject.SetActive(false);
			return ;
		}
		mShopView._ObType3Lab.gameObject.SetActive(false);
		mData=obj as Dress;

		// While a guide is running, the clicked item is always used as it is, so guide steps see
		// the exact item they point at.
		if (GuideProxy.Instance == null || !GuideProxy.Instance.GuideRunning (GuideType.None)) 
		{
			if(mData.type==1)
			{
				if(mUISnakeData.mSnakeGoodData!=null)
					mData=mUISnakeData.mSnakeGoodData;
			}
			else if(mData.type==2)
			{
				if(mUISnakeData.mSnakeWingsData!=null)
					mData=mUISnakeData.mSnakeWingsData;
			}
			else if(mData.type==3)
			{
				if(mUISnakeData.mSnakeSpeedData!=null)
					mData=mUISnakeData.mSnakeSpeedData;
			}
			else if(mData.type==8)
			{
				if(mUISnakeData.mSnakePendantGoodData!=null)
					mData=mUISnakeData.mSnakePendantGoodData;
			}
			else if(mData.type==10)
			{
				if(mUISnakeData.mSnakeBodySpeedData!=null)
					mData=mUISnakeData.mSnakeBodySpeedData;
			}
		}

		// The event carries the possibly swapped dress, so listeners see what the panel shows.
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitDress,mData); 

		mShopView._name.text=mData.name;
		bool flag=false;
		if(GlobalBagManager.DressList!=null)
		{
			int length=GlobalBagManager.DressList.Count;
			for(int i=0;i<length;i++)
			{
				if(GlobalBagManager.DressList[i].dressId==mData.id)
				{
					flag=true;
					ThisGood=GlobalBagManager.DressList[i];
					break;
				}
			}
		}
		HaveThisDress = flag;
		if(flag)
		{
			if(mData.level>1)
			{
				// Owned multi-level item: the dots follow the owned level and the skill uses owned
				// level minus 1, so owned level 2 shows skill entry 1.
				SetRankShow((int)mData.level,(int)ThisGood.level);
				SetSkillDes(mData,(int)ThisGood.level-1);
				// A fully upgraded item (owned level equal to its level count) gets the single
				// centre button for wearing or taking off. A partly upgraded item shows separate
				// dress and upgrade buttons.
				if(mData.level==3)
				{
					if(ThisGood.level==3)
					{
						mShopView._BuyBtn.gameObject.SetActive(true);
						mShopView._DressBtn.SetActive(false);
						mShopView._UpBtn.SetActive(false);

						mShopView._BuySpr.gameObject.SetActive(false);
						mShopView._BuyMidLab.gameObject.SetActive(true);
						mShopView._BuyBtn.spriteName = "ty_lananniu1";

						if(ThisGood.dressing==1)
						{
							mShopView._BuyMidLab.text="卸下";
						}
						else
						{
							mShopView._BuyMidLab.text="穿戴";
						}
					}
					else
					{
						mShopView._BuyBtn.gameObject.SetActive(false);
						mShopView._DressBtn.SetActive(true);
						mShopView._UpBtn.SetActive(true);
						if(ThisGood.dressing==1)
						{
							mShopView._DressLab.text="卸下";
						}
						else
						{
							mShopView._DressLab.text="穿戴";
						}


					}
				}
				else if(mData.level==5)
				{
					if(ThisGood.level==5)
					{
						mShopView._BuyBtn.gameObject.SetActive(true);
						mShopView._DressBtn.SetActive(false);
						mShopView._UpBtn.SetActive(false);

						mShopView._BuySpr.gameObject.SetActive(false);
						mShopView._BuyMidLab.gameObject.SetActive(true);
						mShopView._BuyBtn.spriteName = "ty_lananniu1";
						if(ThisGood.dressing==1)
						{
							mShopView._BuyMidLab.text="卸下";
						}
						else
						{
							mShopView._BuyMidLab.text="穿戴";
						}
					}
					else
					{
						mShopView._BuyBtn.gameObject.SetActive(false);
						mShopView._DressBtn.SetActive(true);
						mShopView._UpBtn.SetActive(true);
						if(ThisGood.dressing==1)
						{
							mShopView._DressLab.text="卸下";
						}
						else
						{
							mShopView._DressLab.text="穿戴";
						}
					}
				}
			}
			else
			{
				// Owned single-level item: no rank dots, and the centre button becomes a
				// wear/take-off toggle with matching sprite and colour.
				SetRankShow(-1);
				SetSkillDes(mData);
				mShopView._BuyBtn.gameObject.SetActive(true);
				mShopView._DressBtn.SetActive(false);
				mShopView._UpBtn.SetActive(false);

				mShopView._BuySpr.gameObject.SetActive(false);
				mShopView._BuyMidLab.gameObject.SetActive(true);
				if(ThisGood.dressing==1)
				{
					mShopView._BuyBtn.spriteName = "ty_anniu1";
					mShopView._BuyMidLab.color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatGetBtnCanColor);
					mShopView._BuyMidLab.text="卸下";
				}
				else
				{
					mShopView._BuyBtn.spriteName = "ty_lananniu1";
					mShopView._BuyMidLab.color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatClickUpColor);
					mShopView._BuyMidLab.text="穿戴";
				}
			}
		}
		else
		{
			// Clearing ThisGood here is what lets the rank-dot handlers and the preview rank below
			// treat the item as not owned.
			ThisGood=null;
			if(mData.level>1)
			{
				SetRankShow((int)mData.level);

				// Only skins and wings show the skill for the remembered rank. The other slots
				// show skill entry 0.
				if(mData.type==1)
				{
					if(mUISnakeData.mSnakeGoodData!=null)
						SetSkillDes(mData,mUISnakeData.mSnakeGoodLevel);
					else
						SetSkillDes(mData);
				}
				else if(mData.type==2)
				{
					if(mUISnakeData.mSnakeWingsData!=null)
						SetSkillDes(mData,mUISnakeData.mSnakeWingsLevel);
					else
						SetSkillDes(mData);
				}
				else
				{
					SetSkillDes(mData);
				}
			}
			else
			{
				SetRankShow(-1);
				SetSkillDes(mData);
			}
			mShopView._BuyBtn.gameObject.SetActive(true);
			mShopView._DressBtn.SetActive(false);
			mShopView._UpBtn.SetActive(false);
			mShopView._BuySpr.gameObject.SetActive(true);
			mShopView._BuyMidLab.gameObject.SetActive(false);
			mShopView._BuyBtn.spriteName = "ty_anniu1";

			// obtainType 2 reads obtainParam as "goodsId|count;...", using only the first entry.
			// The label shows owned count over required count: holding 12 against a requirement of
			// 30 shows "12/30".
			if(mData.obtainType==2)
			{
				string id=mData.obtainParam.Split(';')[0].Split('|')[0];
				string num=mData.obtainParam.Split(';')[0].Split('|')[1];
				ChectUpAltas.Intance.GetGoodTypeAltas(id,mShopView._BuySpr);
				mShopView._BuySprLab.text=JudgeHaveSONum(id)+"/"+num;
			}
			else if(mData.obtainType==1)
			{
				// obtainType 1 reads obtainParam as "currency|price". Currency codes 1, 2 and 6
				// each pick a fixed icon id. Any other code leaves Gid empty and still shows the
				// price.
				string type=mData.obtainParam.Split('|')[0];
				string num=mData.obtainParam.Split('|')[1];
				string Gid=string.Empty;
				if(type=="1")
				{
					Gid="202001";
				}
				else if(type=="2")
				{
					Gid="202002";
				}
				else if(type=="6")
				{
					Gid="202007";
				}
				ChectUpAltas.Intance.GetGoodTypeAltas(4,mShopView._BuySpr,Gid);
				mShopView._BuySprLab.text=num;
			}
			else if(mData.obtainType==3)
			{
				mShopView._BuyBtn.gameObject.SetActive(false);
				mShopView._ObType3Lab.gameObject.SetActive(true);
				mShopView._ObType3Lab.text=mData.obtainParam;
			}
		}

		// Preview index: owned level minus 1 for owned items, otherwise 0. Either is overridden by
		// the rank remembered for the item's slot, for types 1, 2, 3, 8 and 10.
		if(ThisGood!=null)
		{
			int Level=(int)(ThisGood.level) - 1;
			if(mData.type==1)
			{
				if(mUISnakeData.mSnakeGoodData!=null)
					Level = mUISnakeData.mSnakeGoodLevel;
			}
			else if(mData.type==2)
			{
				if(mUISnakeData.mSnakeWingsData!=null)
					Level = mUISnakeData.mSnakeWingsLevel;
			}
			else if(mData.type==3)
			{
				if(mUISnakeData.mSnakeSpeedData!=null)
					Level = mUISnakeData.mSnakeSpeedLevel;
			}
			else if(mData.type==8)
			{
				if(mUISnakeData.mSnakePendantGoodData!=null)
					Level = mUISnakeData.mSnakePendantGoodDataLevel;
			}
			else if(mData.type==10)
			{
				if(mUISnakeData.mSnakeBodySpeedData!=null)
					Level = mUISnakeData.mSnakeBodySpeedLevel;
			}

			SetTexture(mData,Level,false);
		}
		else
		{
			int Level=0;
			if(mData.type==1)
			{
				if(mUISnakeData.mSnakeGoodData!=null)
					Level = mUISnakeData.mSnakeGoodLevel;
			}
			else if(mData.type==2)
			{
				if(mUISnakeData.mSnakeWingsData!=null)
					Level = mUISnakeData.mSnakeWingsLevel;
			}
			else if(mData.type==3)
			{
				if(mUISnakeData.mSnakeSpeedData!=null)
					Level = mUISnakeData.mSnakeSpeedLevel;
			}
			else if(mData.type==8)
			{
				if(mUISnakeData.mSnakePendantGoodData!=null)
					Level = mUISnakeData.mSnakePendantGoodDataLevel;
			}
			else if(mData.type==10)
			{
				if(mUISnakeData.mSnakeBodySpeedData!=null)
					Level = mUISnakeData.mSnakeBodySpeedLevel;
			}

			SetTexture(mData,Level,false);

		}
	}

	/// <summary>
	/// Handler for Action_ShopInfo. GetBuyShop and DressUpLevel also call it to refresh after the
	/// bag changes. It fills the panel like ShopInfoTag, but without swapping in remembered slot
	/// pieces, and previews at owned level minus 1, or 0 when not owned.
	/// </summary>
	public void ShopInfo(System.Object obj)
	{
		if(obj==null)
		{
			mShopView._Texture.gameObject.SetActive(false);
			return ;
		}
		mShopView._ObType3Lab.gameObject.SetActive(false);
		mData=obj as Dress;
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitDress,mData);
		mShopView._name.text=mData.name;
		bool flag=false;
		if(GlobalBagManager.DressList!=null)
		{
			int length=GlobalBagManager.DressList.Count;
			for(int i=0;i<length;i++)
			{
				if(GlobalBagManager.DressList[i].dressId==mData.id)
				{
					flag=true;
					ThisGood=GlobalBagManager.DressList[i];
					break;
				}
			}
		}
		HaveThisDress = flag;
		if(flag)
		{
			if(mData.level>1)
			{
				SetRankShow((int)mData.level,(int)ThisGood.level);
				SetSkillDes(mData,(int)ThisGood.level-1);
				if(mData.level==3)
				{
					if(ThisGood.level==3)
					{
						mShopView._BuyBtn.gameObject.SetActive(true);
						mShopView._DressBtn.SetActive(false);
						mShopView._UpBtn.SetActive(false);
						
						mShopView._BuySpr.gameObject.SetActive(false);
						mShopView._BuyMidLab.gameObject.SetActive(true);
						mShopView._BuyBtn.spriteName = "ty_lananniu1";
						
						if(ThisGood.dressing==1)
						{
							mShopView._BuyMidLab.text="卸下";
						}
						else
						{
							mShopView._BuyMidLab.text="穿戴";
						}
					}
					else
					{
						mShopView._BuyBtn.gameObject.SetActive(false);
						mShopView._DressBtn.SetActive(true);
						mShopView._UpBtn.SetActive(true);
						if(ThisGood.dressing==1)
						{
							mShopView._DressLab.text="卸下";
						}
						else
						{
							mShopView._DressLab.text="穿戴";
						}
						
						
					}
				}
				else if(mData.level==5)
				{
					if(ThisGood.level==5)
					{
						mShopView._BuyBtn.gameObject.SetActive(true);
						mShopView._DressBtn.SetActive(false);
						mShopView._UpBtn.SetActive(false);
						
						mShopView._BuySpr.gameObject.SetActive(false);
						mShopView._BuyMidLab.gameObject.SetActive(true);
						mShopView._BuyBtn.spriteName = "ty_lananniu1";
						if(ThisGood.dressing==1)
						{
							mShopView._BuyMidLab.text="卸下";
						}
						else
						{
							mShopView._BuyMidLab.text="穿戴";
						}
					}
					else
					{
						mShopView._BuyBtn.gameObject.SetActive(false);
						mShopView._DressBtn.SetActive(true);
						mShopView._UpBtn.SetActive(true);
						if(ThisGood.dressing==1)
						{
							mShopView._DressLab.text="卸下";
						}
						else
						{
							mShopView._DressLab.text="穿戴";
						}
					}
				}
			}
			else
			{
				SetRankShow(-1);
				SetSkillDes(mData);
				mShopView._BuyBtn.gameObject.SetActive(true);
				mShopView._DressBtn.SetActive(false);
				mShopView._UpBtn.SetActive(false);
				
				mShopView._BuySpr.gameObject.SetActive(false);
				mShopView._BuyMidLab.gameObject.SetActive(true);
				if(ThisGood.dressing==1)
				{
					mShopView._BuyBtn.spriteName = "ty_anniu1";
					mShopView._BuyMidLab.color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatGetBtnCanColor);
					mShopView._BuyMidLab.text="卸下";
				}
				else
				{
					mShopView._BuyBtn.spriteName = "ty_lananniu1";
					mShopView._BuyMidLab.color = ColorConvertTool.Intance.HexToColor(TextData.LoginDatClickUpColor);
					mShopView._BuyMidLab.text="穿戴";
				}
			}
		}
		else
		{
			ThisGood=null;
			if(mData.level>1)
			{
				SetRankShow((int)mData.level);
				SetSkillDes(mData);
			}
			else
			{
				SetRankShow(-1);
				SetSkillDes(mData);
			}
			mShopView._BuyBtn.gameObject.SetActive(true);
			mShopView._DressBtn.SetActive(false);
			mShopView._UpBtn.SetActive(false);
			mShopView._BuySpr.gameObject.SetActive(true);
			mShopView._BuyMidLab.gameObject.SetActive(false);
			mShopView._BuyBtn.spriteName = "ty_anniu1";
			
			if(mData.obtainType==2)
			{
				string id=mData.obtainParam.Split(';')[0].Split('|')[0];
				string num=mData.obtainParam.Split(';')[0].Split('|')[1];
				ChectUpAltas.Intance.GetGoodTypeAltas(id,mShopView._BuySpr);
				mShopView._BuySprLab.text=JudgeHaveSONum(id)+"/"+num;
			}
			else if(mData.obtainType==1)
			{
				string type=mData.obtainParam.Split('|')[0];
				string num=mData.obtainParam.Split('|')[1];
				string Gid=string.Empty;
				if(type=="1")
				{
					Gid="202001";
				}
				else if(type=="2")
				{
					Gid="202002";
				}
				else if(type=="6")
				{
					Gid="202007";
				}
				ChectUpAltas.Intance.GetGoodTypeAltas(4,mShopView._BuySpr,Gid);
				mShopView._BuySprLab.text=num;
			}     
			else if(mData.obtainType==3)
			{
				mShopView._BuyBtn.gameObject.SetActive(false);
				mShopView._ObType3Lab.gameObject.SetActive(true);
				mShopView._ObType3Lab.text=mData.obtainParam;
			}
		}

		if(ThisGood!=null)
		{
			SetTexture(mData,(int)(ThisGood.level) - 1,false);
		}
		else
		{
			SetTexture(mData,0,false);
		}
	}
	/// <summary>
	/// Owned dresses go straight to the upgrade request, and unowned ones go through JudgeBuyShop.
	/// mData is replaced first, so that later handlers work on this dress.
	/// </summary>
	void ShopPopBuyPanel(System.Object obj)
	{
		mData=obj as Dress;
		int length=GlobalBagManager.DressList.Count;
		bool flag=false;
		for(int i=0;i<length;i++)
		{
			if(GlobalBagManager.DressList[i].dressId==mData.id)
			{
				flag=true;
				break;
			}
		}
		
		if(flag)
		{
			Singleton<NetMessageSendManager>.Instance.SendDressUpLev(mData.id);
		}
		else
		{
			JudgeBuyShop();
		}
	}
	/// <summary>
	/// Returns the count of the first fragment entry whose goodsId matches, or 0 if none does.
	/// </summary>
	int JudgeHaveSONum(string goodid)
	{
		int length=MygoodsSuiPian.Count;
		for(int i=0;i<length;i++)
		{
			if(MygoodsSuiPian[i].goodsId==goodid)
			{
				return MygoodsSuiPian[i].goodsCount;
			}
		}
		return 0;
	}

	/// <summary>
	/// True only when the first matching entry holds at least number fragments. A missing entry
	/// counts as not enough.
	/// </summary>
	bool JudgeHaveSuiPian(string goodid,int number)
	{
		int length=MygoodsSuiPian.Count;
		for(int i=0;i<length;i++)
		{
			if(MygoodsSuiPian[i].goodsId==goodid)
			{
				if(MygoodsSuiPian[i].goodsCount>=number)
				{
					return true;
				}
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Callbacks for PopNotProxy buttons. Each one that sends a request also closes the popup.
	/// </summary>
	void ClosePopNot()
	{
		PopNotProxy.Instance.OnClose();
	}

	void OpenPay()
	{
		SingletonExtendMono<UIManager>.Instance.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel,UIAnchorType.Center,false,true,null);
	}

	void OpenBox()
	{
		SingletonExtendMono<UIManager>.Instance.ShowUI<WareHouseBoxProxy>(UI_SkinID.UI_WareHouseBox,UIAnchorType.Center,false,true,null);
		PopNotProxy.Instance.OnClose();
	}

	/// <summary>
	/// Buys one unit of the selected dress. The reply reaches GetBuyShop through the
	/// Action_GetBuyShop listener.
	/// </summary>
	void SendBuy()
	{
		PopNotProxy.Instance.OnClose();
		Singleton<NetMessageSendManager>.Instance.SendDressBuy(mData.id,1);
	}

	/// <summary>
	/// Sends the upgrade request. The fragment-exchange confirm uses it as well, and the reply
	/// arrives at DressUpLevel.
	/// </summary>
	void SendDreesUp()
	{
		PopNotProxy.Instance.OnClose();
		Singleton<NetMessageSendManager>.Instance.SendDressUpLev(mData.id);
	}

	/// <summary>
	/// Runs two passes. The first pass checks that the player can pay and returns after opening a
	/// recharge or notice popup. The second pass, reached only when the player can pay, opens a
	/// confirm popup that sends the request. For example, obtainParam "2|100" with 80 diamonds
	/// opens the recharge popup, while 150 diamonds leads to the RmbBuy confirm with "|" replaced
	/// by 100.
	/// </summary>
	void JudgeBuyShop()
	{
		if(mData.obtainType==1)
		{
			str=mData.obtainParam.Split('|');
			if(str[0]=="1")
			{
				if(Singleton<PlayerInfoManager>.Instance.Money<int.Parse(str[1]))
				{
					PopNotProxy.Instance.SetData(TextData.Wating,TextData.Recharge,TextData.NoGold,OpenPay,null);
					return;
				}
			}
			else if(str[0]=="2")
			{
				if(Singleton<PlayerInfoManager>.Instance.Diamond<int.Parse(str[1]))
				{
					PopNotProxy.Instance.SetData(TextData.Wating,TextData.Recharge,"\n"+TextData.TipTextData,OpenPay,null);
					return;
				}
			}
			else if(str[0]=="6")
			{
				if(Singleton<PlayerInfoManager>.Instance.Love<int.Parse(str[1]))
				{
					PopNotProxy.Instance.SetOneData(TextData.Confirm,TextData.NoLove,null);
					return;
				}
			}
		}
		else if(mData.obtainType==2)
		{
			str=mData.obtainParam.Split(';')[0].Split('|');
			// universalChip is read as "x|cap;...", where cap is the largest shortfall that
			// universal fragments may cover. For example, needing 30 while owning 25 leaves a
			// shortfall of 5. That is within a cap of 10, so the exchange confirm appears if at
			// least 5 universal fragments are held.
			int radio=int.Parse(mData.universalChip.Split(';')[0].Split('|')[1]);
			if(!JudgeHaveSuiPian(str[0],int.Parse(str[1])))
			{
				if((int.Parse(str[1])-JudgeHaveSONum(str[0]))<=radio)
				{
					if(JudgeHaveSONum(TextData.AllCanSp)>=int.Parse(str[1])-JudgeHaveSONum(str[0]))
					{
						PopNotProxy.Instance.SetData(TextData.Confirm,TextData.Cancel,TextData.DuiHuan.Replace("|",str[1])+mData.name,SendDreesUp,null);
					}
					else
					{
						PopNotProxy.Instance.SetData(TextData.Wating,TextData.Get,TextData.ShopNoSp,OpenBox,null);
					}
				}
				else
				{
					PopNotProxy.Instance.SetData(TextData.Wating,TextData.Get,TextData.ShopNoSp,OpenBox,null);
				}
				// Whenever the fragments are short, this branch ends here. With enough fragments,
				// control falls through to the plain confirm at the bottom.
				return;
			}
		}
		else if(mData.obtainType==3)
		{
			// Items of obtainType 3 can't be bought: the popup only shows the getDes text.
			PopNotProxy.Instance.SetOneData(TextData.Confirm,mData.getDes,ClosePopNot);
			return;
		}
		// Currency codes other than 1, 2 and 6, and obtain types other than 1 and 2, reach this
		// point without opening any popup.
		if(mData.obtainType==1)
		{
			if(str[0]=="1")
				PopNotProxy.Instance.SetData(TextData.Cancel,TextData.Confirm,TextData.GoldBuy.Replace("|",str[1])+mData.name,SendBuy,null);
			else if(str[0]=="2")
				PopNotProxy.Instance.SetData(TextData.Cancel,TextData.Confirm,TextData.RmbBuy.Replace("|",str[1])+mData.name,SendBuy,null);
			else if(str[0]=="6")
				PopNotProxy.Instance.SetData(TextData.Cancel,TextData.Confirm,TextData.LoveBuy.Replace("|",str[1])+mData.name,SendBuy,null);
		}
		else if(mData.obtainType==2)
		{
			PopNotProxy.Instance.SetData(TextData.Cancel,TextData.Confirm,TextData.DuiHuan.Replace("|",str[1])+mData.name,SendDreesUp,null);
		}

	}

	/// <summary>
	/// Handles the purchase reply. It refreshes the universal-fragment label, takes the bought
	/// record as ThisGood, shows a result popup whose confirm sends the wear request, and adds the
	/// record to DressList if missing. Because &amp;&amp; binds tighter than ||, the PopShopProxy
	/// popup is used for any type-1 dress and for type 2 only when its level count is above 1.
	/// Every other case uses PayPopPanelProxy.
	/// </summary>
	void GetBuyShop(System.Object obj)
	{
		mShopView._allCanSpNum.text=JudgeHaveSONum(TextData.AllCanSp)+string.Empty;
		GcDressBuy good=obj as GcDressBuy;
		ThisGood = good.info;
		int id=Singleton<DressDataManager>.Instance.GetDressIdType(good.info.dressId);
		int Level=Singleton<DressDataManager>.Instance.GetDressLv(good.info.dressId);
		if(id==1||id==2&&Level>1)
		{
			PopShopProxy.Instance.SetTwoData(Singleton<DressDataManager>.Instance.GetDressID(good.info.dressId),0,Singleton<DressDataManager>.Instance.GetDressName(good.info.dressId),OnClickGetGoodsSureBtn,null);
		}
		else
		{
			if(mdress!=null)
			{
				mdress.Clear();
			}
			mdress.Add(good.info);
			if(PopDes!=null)
			{
				PopDes.Clear();
			}
			// GetPopGoods0 is a shared entry on PayPopPanelProxy. Its fields are overwritten here
			// before it is handed over in PopDes.
			PayPopPanelProxy.Instance.GetPopGoods0.Type=4;
			PayPopPanelProxy.Instance.GetPopGoods0.mdress=mdress;
			PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
			PayPopPanelProxy.Instance.SetShopData(PopDes,TextData.ShopPreCD,TextData.Confirm,OnClickGetGoodsSureBtn,null);
		}
		
		// The record is appended only when no entry with the same dress id exists, so a repeated
		// reply does not duplicate it.
		int length=GlobalBagManager.DressList.Count;
		bool flag=true;
		for(int i=0;i<length;i++)
		{
			if(GlobalBagManager.DressList[i].dressId==good.info.dressId)
			{
				flag=false;
				break;
			}
		}
		if(flag)
		{
			GlobalBagManager.DressList.Add(good.info);
		}

		// ShopInfo runs after DressList is updated, so the panel immediately treats the dress as
		// owned.
		ShopInfo(mData); //after buy,reset shopInfo
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitDress,mData); 
	}

	void GetDressUpOver()
	{

	}
	/// <summary>
	/// Handles the upgrade or exchange reply. On ret 0 it replaces the record with the same dress
	/// id in DressList, or appends it. It then shows the new level in a popup for multi-level
	/// dresses, or the wear prompt for single-level ones, and redraws the panel. Any other ret only
	/// shows an error tip.
	/// </summary>
	void DressUpLevel(System.Object obj)
	{
		mShopView._allCanSpNum.text=JudgeHaveSONum(TextData.AllCanSp)+string.Empty;
		GcDressUpLevel good=obj as GcDressUpLevel;
		if(good.ret==0)
		{
			int length=GlobalBagManager.DressList.Count;
			bool flag2=false;
			for(int i=0;i<length;i++)
			{
				if(GlobalBagManager.DressList[i].dressId==good.changeDress.dressId)
				{
					GlobalBagManager.DressList[i]=good.changeDress;
					flag2=true;
					break;
				}
			}
			if(!flag2)
			{
				GlobalBagManager.DressList.Add(good.changeDress);
			}
			
			
			if(good.changeDress.level>1)
			{
				PopShopProxy.Instance.SetOneData(Singleton<DressDataManager>.Instance.GetDressID(good.changeDress.dressId),(int)good.changeDress.level,Singleton<DressDataManager>.Instance.GetDressName(good.changeDress.dressId),GetDressUpOver);
			}
			else
			{
				int id=Singleton<DressDataManager>.Instance.GetDressIdType(good.changeDress.dressId);
				if(id==1||id==2)
				{
					PopShopProxy.Instance.SetTwoData(Singleton<DressDataManager>.Instance.GetDressID(good.changeDress.dressId),0,Singleton<DressDataManager>.Instance.GetDressName(good.changeDress.dressId),OnClickGetGoodsSureBtn,null);
				}
				else
				{
					if(mdress!=null)
					{
						mdress.Clear();
					}
					mdress.Add(good.changeDress);
					if(PopDes!=null)
					{
						PopDes.Clear();
					}
					PayPopPanelProxy.Instance.GetPopGoods0.Type=4;
					PayPopPanelProxy.Instance.GetPopGoods0.mdress=mdress;
					PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
					PayPopPanelProxy.Instance.SetShopData(PopDes,TextData.ShopPreCD,TextData.Confirm,OnClickGetGoodsSureBtn,null);
				}
			}

			ShopInfo(mData); //after buy,reset shopInfo
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitDress,mData); 
		}
		else
		{
			TipsProxy.Instance.SetData("DressUpLevel Error");
		}
	}

	/// <summary>
	/// Handles the bag-list event. Only the first one after OnOpen fills the scroll list and
	/// enables the buttons; later ones find CanBtn already true and do nothing.
	/// </summary>
	void MyShopList(System.Object obj)
	{
		if(!CanBtn)
		{
			SetBtn(NowBtn,NowShowBtn,ClickHave);
			CanBtn=true;
		}
	}

	/// <summary>
	/// Starts the intro: the preview is hidden, the background tween restarts, and TweenOpen is
	/// registered with a 0.1 s timer. TweenOpen advances one stage per call.
	/// </summary>
	void SetTween()
	{
		mShopView._Texture.gameObject.SetActive(false);
		mShopView._bgTween.ResetToBeginning();
		mShopView._bgTween.PlayForward();
		TimeEventManger.Instance.AddTimeEvent(0.1f,TweenOpen);
	}

	/// <summary>
	/// Snaps the animated parts back to their start positions and hides the background, so the next
	/// intro plays from the same state.
	/// </summary>
	void TweenClose()
	{
		mShopView._bg.alpha=0;
		mShopView._ExitTween.transform.localPosition=new Vector3(-137,457,0);
		mShopView._TabTween.transform.localPosition=new Vector3(-231,373,0);
		
		mShopView._ShopTween.transform.localPosition=new Vector3(1000,0,0);
		mShopView._ValueTween.transform.localPosition=new Vector3(0,124,0);
	}

	/// <summary>
	/// Stage counter for TweenOpen. OnOpen resets it to 0 before each intro.
	/// </summary>
	int TweenIndex;
	/// <summary>
	/// Stage 2 shows the preview. Stage 3 slides in the shop, exit and value groups and schedules
	/// NetStep after 0.6 s. Stage 4 slides in the tabs. The fifth and later calls unregister the
	/// timer.
	/// </summary>
	void TweenOpen()
	{
		TweenIndex++;
		if(TweenIndex==1)
		{
			
		}
		else if(TweenIndex==2)
		{
			mShopView._Texture.gameObject.SetActive(true);
		}
		else if(TweenIndex==3)
		{
			mShopView._ShopTween.ResetToBeginning();
			mShopView._ShopTween.PlayForward();
			
			mShopView._ExitTween.ResetToBeginning();
			mShopView._ExitTween.PlayForward();
			
			mShopView._ValueTween.ResetToBeginning();
			mShopView._ValueTween.PlayForward();
			TimeEventManger.Instance.AddTimeEvent(0.6f,NetStep);
		}
		else if(TweenIndex==4)
		{
			mShopView._TabTween.ResetToBeginning();
			mShopView._TabTween.PlayForward();
		}
		else
		{
			TimeEventManger.Instance.RemoveTimeEvent(TweenOpen);
		}
	}

	/// <summary>
	/// Advances the guide when it waits at OpenBox step 14, which is after the panels have slid in.
	/// It then unregisters itself.
	/// </summary>
	void NetStep()
	{
		if (GuideProxy.Instance != null) {
			if (GuideProxy.Instance.GuideCheckStep (GuideType.OpenBox, 14))
			{
				GuideProxy.Instance.NextStep();
			}
		}
		TimeEventManger.Instance.RemoveTimeEvent(NetStep);
	}

	bool isFirst;
	/// <summary>
	/// Resets the shop for a new visit. It closes the sub-panels and layers them above the list
	/// (popup at +3, exchange at +4, so the exchange panel covers the popup). It registers every
	/// event handler, schedules the exit enable, clears the selection and preview state, and
	/// requests the dress list.
	/// </summary>
	public override void OnOpen()
	{
		CanExitBtn=false;

		// Depths are recomputed on each open from the list panel's current depth.
		mShopView._exchange.depth=uiScroll.depth+4;
		mShopView._PopPanel.depth=uiScroll.depth+3;
		mPopGoodInfoProxy.OnClose();
		mexchangespProxy.OnClose();

		mShopView.DiamondLab.text=Singleton<PlayerInfoManager>.Instance.Diamond+string.Empty;
		mShopView._loveLab.text=Singleton<PlayerInfoManager>.Instance.Love.ToString();
		mShopView._ObType3Lab.gameObject.SetActive(false);

		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_GetBuyShop,GetBuyShop);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ShopPopBuyPanel,ShopPopBuyPanel);
		
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ShopInfo,ShopInfo);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_DressUpLevel,DressUpLevel);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_UpdateMoneyDiamond,UpdateMoneyDiamond1);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ShopBag,MyShopList);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ItemUniversalChip,ItemUniversalChip);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_OpenExchangeBG,OpenExchangeBG);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_DressUse,DressUse);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReRenderPos,SetRenderPos);

		// The parameterless SetBtn overload; it enables the exit button after 1 s.
		TimeEventManger.Instance.AddTimeEvent(1f,SetBtn);

		MygoodsSuiPian=GlobalBagManager.BagSp;
		mShopView._allCanSpNum.text=JudgeHaveSONum(TextData.AllCanSp)+string.Empty;

		NowBtn=1;
		NowShowBtn=1;
		ClickHave=false;
		// Buttons stay locked until MyShopList handles the first bag event after this point.
		CanBtn=false;
		InitDress = null;
		InitRank=-1;

		mUISnakeData.Clear();
		// Clears the remembered worn skin, so GetPlayerSnake rebuilds it from DressList before the
		// next preview.
		Singleton<PlayerInfoManager>.Instance.SnakeSkin=string.Empty;
		Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgBagDressList>(1403);

		// The first open always plays the intro. Later opens return here when the view is already
		// open, which skips the tween, base.OnOpen and the background-queue coroutine, although
		// the state reset above has already run.
		if(isFirst)
		{
			isFirst=false;
		}
		else
		{
			if(mShopView.IsOpen()==true)
			{
				return ;
			}
		}
		TweenIndex=0;
		SetTween();
		base.OnOpen ();

		// The coroutine runs on GameManager, because it needs a frame loop to poll the preview
		// widget's draw call.
		SingletonExtendMono<GameManager>.Instance.StartCoroutine(SetBGQueue());
	}
	
	/// <summary>
	/// Timer callback: unregisters itself and allows the exit button.
	/// </summary>
	void SetBtn()
	{
		TimeEventManger.Instance.RemoveTimeEvent(SetBtn);
		CanExitBtn=true;
	}

	/// <summary>
	/// Refreshes the currency labels. Here the love value is formatted through ShowNumText, whereas
	/// OnOpen uses plain ToString.
	/// </summary>
	void UpdateMoneyDiamond1(System.Object obj)
	{
		mShopView.DiamondLab.text=Singleton<PlayerInfoManager>.Instance.Diamond+string.Empty;
		mShopView._loveLab.text=ShowNumText.Intance.ByNumToString(Singleton<PlayerInfoManager>.Instance.Love);
	}

	void OpenExchangeBG(System.Object obj)
	{
		mexchangespProxy.OnOpen();
	}

	/// <summary>
	/// Handles the universal-fragment exchange reply. On ret 0 it refreshes the count, closes the
	/// exchange panel and shows a result popup built from the shared GetPopGoods0 entry and the
	/// amount from mexchangespProxy.GetNumSP. Any other ret only shows an error tip.
	/// </summary>
	void ItemUniversalChip(System.Object obj)
	{
		GcItemUniversalChip good = obj as GcItemUniversalChip;
		if(good.ret == 0)
		{
			mShopView._allCanSpNum.text=JudgeHaveSONum(TextData.AllCanSp)+string.Empty;
			mexchangespProxy.OnClose();
			if(PopDes!=null)
			{
				PopDes.Clear();
			}
			PayPopPanelProxy.Instance.GetPopGoods0.Type=2;
			PayPopPanelProxy.Instance.GetPopGoods0.des="300000|"+mexchangespProxy.GetNumSP();
			PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
			PayPopPanelProxy.Instance.SetSure(PopDes,null);
		}
		else
		{
			TipsProxy.Instance.SetData("ItemUniversalChip Error");
		}
	}

	/// <summary>
	/// Resets the intro positions, then removes each of the ten listeners OnOpen added, together
	/// with the TweenOpen, NetStep and SetBtn timers, so a closed shop no longer reacts to events.
	/// mData is cleared last, before base.OnClose.
	/// </summary>
	public override void OnClose()
	{
		TweenClose();
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_GetBuyShop,GetBuyShop);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ShopPopBuyPanel,ShopPopBuyPanel);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReRenderPos,SetRenderPos);

		TimeEventManger.Instance.RemoveTimeEvent(TweenOpen);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_DressUpLevel,DressUpLevel);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ShopInfo,ShopInfo);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateMoneyDiamond,UpdateMoneyDiamond1);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ShopBag,MyShopList);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ItemUniversalChip,ItemUniversalChip);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_OpenExchangeBG,OpenExchangeBG);
		
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_DressUse,DressUse);
		
		TimeEventManger.Instance.RemoveTimeEvent(NetStep);
		TimeEventManger.Instance.RemoveTimeEvent(SetBtn);
		
		mData=null;

		base.OnClose ();
	}

	/// <summary>
	/// Applies a wear-change reply. One changed record replaces every DressList entry with the same
	/// record id. Two records, such as a dress being put on and one being taken off, each replace
	/// their first match. SetDressing then relabels the buttons for the current dress.
	/// </summary>
	void DressUse(System.Object obj)
	{
		if(GlobalBagManager.DressList==null)
		{
			return ;
		}
		
		int length=GlobalBagManager.DressList.Count;
		GcDressUse good=obj as GcDressUse;
		if(good.changeDress.Count<2)
		{
			if(good.changeDress[0]!=null)
			{
				for(int i=0;i<length;i++)
				{
					if(GlobalBagManager.DressList[i].id==good.changeDress[0].id)
					{
						GlobalBagManager.DressList[i]=good.changeDress[0];
					}
				}
			}
		}
		else if(good.changeDress.Count==2)
		{
			if(good.changeDress[0]!=null&&good.changeDress[1]!=null)
			{
				for(int j=0;j<2;j++)
				{
					for(int i=0;i<length;i++)
					{
						if(good.changeDress[j].id==GlobalBagManager.DressList[i].id)
						{
							GlobalBagManager.DressList[i]=good.changeDress[j];
							break;
						}
					}
				}
			}
		}
		
		SetDressing();
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransmitDress,mData); 
	}

	/// <summary>
	/// Calls OnClose first, so listeners and timers are removed before the handlers, Instance and
	/// the sub-proxies are torn down. The view references are cleared after base.OnDestroy.
	/// </summary>
	public override void OnDestroy ()
	{
		OnClose ();
		mShopViewData.UnRegistMessageHandler();
		Instance=null;
		mshopsvproxy.OnDestroy();
		mexchangespProxy.OnDestroy();
		base.OnDestroy ();
		mShopView = null;
		mShopViewData=null;
	}

	/// <summary>
	/// Re-renders the preview texture with the same fixed camera pose whenever Action_ReRenderPos
	/// is raised.
	/// </summary>
	void SetRenderPos(System.Object obj)
	{
		mShopView._Texture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0,"UISnake",20,_CameraPos,_CameraRotate,CameraClearFlags.Skybox);
	}

	/// <summary>
	/// Polls once per frame until the preview widget has a draw call. It then sets _BG's first
	/// material one render queue below that draw call and the second material one below that, so
	/// the background draws behind the preview. For example, a draw-call queue of 3000 gives 2999
	/// and 2998. _BG must have at least two materials.
	/// </summary>
	IEnumerator SetBGQueue()
	{
		while(true)
		{
			Material []arr=mShopView._BG.materials;
			if(mShopView._Texture.GetComponent<UIWidget>().drawCall!=null)
			{
				arr[0].renderQueue = mShopView._Texture.GetComponent<UIWidget>().drawCall.renderQueue-1;
				arr[1].renderQueue = arr[0].renderQueue-1;
				break;
			}
			yield return null;
		}
	}
}
