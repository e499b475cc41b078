/*
 * Drives a player profile panel: OnInit builds the view, sizes its backgrounds to the scaled
 * screen, creates child proxies for five flower-ranking rows, four photo slots, a photo detail
 * view and a number sub-panel, and wires the buttons. OnInitData takes a role id, sets IsMy by
 * comparing it with the local player's id, and requests role info and the flower ranking. The role
 * info handler fills the labels and then requests photos; FirstSetPhone maps the photo reply onto
 * the four slots using the shared phonestate, phonetex and DownList arrays. Listeners are added in
 * OnOpen and removed in OnClose, and OnDestroy runs OnClose before releasing the children and
 * clearing the static Instance.
 */
using UnityEngine;
using FrameBase;
using System.Collections.Generic;
using Protocol;
using System;

public class PlayerInfoNewProxy : FrameBase.BaseViewProxy
{
    /// <summary>
    /// Set at the end of OnInit and reset to null in OnDestroy, so it is only non-null while a
    /// panel exists.
    /// </summary>
    public static PlayerInfoNewProxy Instance;
    private PlayerInfoNewView mPlayerInfoNewView;
    private PlayerInfoNewViewData mPlayerInfoNewViewData;

    private PlayerInfoNumberProxy mplayerInfoNumer;

    private InfoFlowerRankPreProxy[] infoflowers;

    public PicturePreProxy[] Pictures;

    private PhotpInfoProxy mPhotoInfo;

    private int mSelectPictureIndex = -1;

    /// <summary>
    /// Review state string per photo slot (0 to 3), taken from the server reply in FirstSetPhone;
    /// null means the slot has no photo.
    /// </summary>
    public string[] phonestate = new string[4];
    /// <summary>
    /// Texture for each photo slot, found locally by FirstSetPhone for the player's own profile; a
    /// null entry with a non-empty state means it must be downloaded.
    /// </summary>
    public Texture2D[] phonetex = new Texture2D[4];
    /// <summary>
    /// Slot indices still needing a download, rebuilt on every FirstSetPhone call before
    /// PhoneManager.DownByPhoinList runs.
    /// </summary>
    public List<int> DownList = new List<int>();


    /// <summary>
    /// Callback stored by OpenTipsPanel and run when the phone button in the tip panel is clicked.
    /// </summary>
    private Action Click1;

    public PlayerInfoNewProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        // mView must be assigned before anything else, since every later step reads widgets
        // through the cast view.
        mView = new PlayerInfoNewView(obj);
        mPlayerInfoNewView = mView as PlayerInfoNewView;
        mPlayerInfoNewViewData = new PlayerInfoNewViewData();

        // Backgrounds are sized to the screen times the UI scale, rounded up; for example a
        // 1080-pixel-high screen at scale 0.75 gives a height of 810.
        float scale = FrameBase.SingletonExtendMono<UIManager>.Instance.GetScalePre();
        int height = Mathf.CeilToInt(Screen.height * scale);
        mPlayerInfoNewView._bg.height = mPlayerInfoNewView._tipbg.height = height;
        int width = Mathf.CeilToInt(Screen.width * scale);
        mPlayerInfoNewView._bg.width = mPlayerInfoNewView._tipbg.width = width;

        mPlayerInfoNewView._bg.transform.localScale = Vector3.one;

        mPhotoInfo = new PhotpInfoProxy();
        mPhotoInfo.OnInit(mPlayerInfoNewView._photoinfo.gameObject);


        // The array must exist before InitItem runs, because InitItem stores each row by index;
        // exactly five rows are created, which caps the visible flower ranking.
        this.infoflowers = new InfoFlowerRankPreProxy[5];

        InitItem(mPlayerInfoNewView._item0, 0);
        InitItem(mPlayerInfoNewView._item1, 1);
        InitItem(mPlayerInfoNewView._item2, 2);
        InitItem(mPlayerInfoNewView._item3, 3);
        InitItem(mPlayerInfoNewView._item4, 4);

        mPlayerInfoNewViewData.RegistMessageHandler();
        mplayerInfoNumer = new PlayerInfoNumberProxy();
        mplayerInfoNumer.OnInit(mPlayerInfoNewView._MyInfoBG);


        // Created before InitPicItem, which writes into it by index; its length of four matches
        // phonestate and phonetex.
        Pictures = new PicturePreProxy[4];

        InitPicItem(mPlayerInfoNewView._Picture0, 0);
        InitPicItem(mPlayerInfoNewView._Picture1, 1);
        InitPicItem(mPlayerInfoNewView._Picture2, 2);
        InitPicItem(mPlayerInfoNewView._Picture3, 3);

        UIEventListener.Get(mPlayerInfoNewView._BasicInfoBtn.gameObject).onClick = OnClickBasicInfoBtn;
        UIEventListener.Get(mPlayerInfoNewView._MyInfoBtn.gameObject).onClick = OnClickMyInfoBtn;
        UIEventListener.Get(mPlayerInfoNewView._ExitBtn.gameObject).onClick = OnClickExitBtn;
        UIEventListener.Get(mPlayerInfoNewView._ChangeNameBtn.gameObject).onClick = OnClickChangePlayerNameBtn;
        UIEventListener.Get(mPlayerInfoNewView._ChangeHeadBtn).onClick = OnClickChangeHeadBtn;
        UIEventListener.Get(mPlayerInfoNewView._ExitTipPanel).onClick = OnClickTispanel;
        UIEventListener.Get(mPlayerInfoNewView._PhoneBtn).onClick = OnClickPhoneBtn;
        mPlayerInfoNewView._LocalLab.text = FrameBase.Singleton<PlayerInfoManager>.Instance.Area;

        // Instance and every child proxy are ready before OnOpen runs here, because OnOpen calls
        // into mplayerInfoNumer and each Pictures entry.
        Instance = this;

        OnOpen();
    }

    void OnClickTispanel(GameObject go)
    {
        // Hides the tip panel without running the stored callback.
        mPlayerInfoNewView._TipPanel.gameObject.SetActive(false);
    }

    void OnClickPhoneBtn(GameObject go)
    {
        mPlayerInfoNewView._TipPanel.gameObject.SetActive(false);
        // Runs whatever callback the last OpenTipsPanel call stored.
        Click1();

    }

    public void OpenTipsPanel(Action data)
    {
        // Placing the tip panel three depth steps above the photo info panel makes it draw on top
        // of the photo view.
        mPlayerInfoNewView._TipPanel.depth = mPlayerInfoNewView._photoinfo.depth + 3;
        mPlayerInfoNewView._TipPanel.gameObject.SetActive(true);
        Click1 = data;
    }

    private void InitPicItem(GameObject go, int index)
    {
        PicturePreProxy mPrePro = new PicturePreProxy();
        mPrePro.OnInit(go);
        // The slot index is passed to the picture proxy so it knows its own position.
        mPrePro.SetLocal(index);
        this.Pictures[index] = mPrePro;

    }

    private void InitItem(GameObject obj, int index)
    {
        InfoFlowerRankPreProxy mPrePro = new InfoFlowerRankPreProxy();
        mPrePro.OnInit(obj);
        this.infoflowers[index] = mPrePro;
    }

    void OnClickChangeHeadBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        FrameBase.SingletonExtendMono<UIManager>.Instance.ShowPopUI<ChangeHeadProxy>(UI_SkinID.UI_ChangeFace, null);
    }

    void OnClickChangePlayerNameBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        FrameBase.SingletonExtendMono<UIManager>.Instance.ShowPopUI<ChangeNameProxy>(UI_SkinID.UI_ChangeName, null);
    }
    int CurrentBtn = 0;
    bool IsMy = false;
    /// <summary>
    /// Switches between tab 1 (basic info) and tab 2 (the number sub-panel), updating backgrounds,
    /// label colours and highlight sprites; any other number changes nothing. Asking for the tab
    /// already shown returns early, which is why OnOpen resets CurrentBtn to 0 first.
    /// </summary>
    void SetOneBtn(int number)
    {
        if (number == CurrentBtn)
        {
            return;
        }

        if (number == 1)
        {
            CurrentBtn = number;
            mPlayerInfoNewView._BasicInfoBG.SetActive(true);
            mPlayerInfoNewView._BasicLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mPlayerInfoNewView._BasicSpr.SetActive(true);

            mPlayerInfoNewView._MyInfoBG.SetActive(false);
            mPlayerInfoNewView._MyInfoLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoInfoBtnCor);
            mPlayerInfoNewView._MyInfoSpr.SetActive(false);

            mPlayerInfoNewView._DressBG.SetActive(false);
        }
        else if (number == 2)
        {
            CurrentBtn = number;
            mPlayerInfoNewView._BasicInfoBG.SetActive(false);
            mPlayerInfoNewView._BasicLab.color = ColorConvertTool.Intance.HexToColor(TextData.PlayerinfoBasicBtnCor);
            mPlayerInfoNewView._BasicSpr.SetActive(false);

            mPlayerInfoNewView._MyInfoBG.SetActive(true);
            mPlayerInfoNewView._MyInfoLab.color = ColorConvertTool.Intance.HexToColor(TextData.Initwhite);
            mPlayerInfoNewView._MyInfoSpr.SetActive(true);

            mPlayerInfoNewView._DressBG.SetActive(false);
            // Opening tab 2 also selects the first sub-tab of the number panel.
            mplayerInfoNumer.SetBtn(1);
        }
    }

    public string RoleIdData;
    public string UseID;

    void OnClickBasicInfoBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SetOneBtn(1);
    }
    void OnClickMyInfoBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SetOneBtn(2);
    }
    void OnClickExitBtn(GameObject go)
    {
        FrameBase.Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        FrameBase.SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_PlayerInfo);
    }

    /// <summary>
    /// Opens the photo detail view and selects the given slot in it.
    /// </summary>
    public void OpenPicInfo(int local)
    {
        mPhotoInfo.OnOpen();
        mPhotoInfo.ClickPre(local);
    }

    void SignClose()
    {

        // Sends the current signature text together with the local player's role id, so it only
        // edits the player's own signature.
        FrameBase.Singleton<NetMessageSendManager>.Instance.SendSignChange(mPlayerInfoNewView._Sign.value, FrameBase.Singleton<PlayerInfoManager>.Instance.RoleId);
    }

    /// <summary>
    /// The argument is turned into a role id string; when it equals the local player's id, the
    /// panel enables name/head change buttons and makes the signature editable by turning on its
    /// collider and sending on submit. Both cases request role info and flower ranking for that id.
    /// </summary>
    public override void OnInitData(object obj)
    {
        RoleIdData = obj.ToString();
        if (RoleIdData == FrameBase.Singleton<PlayerInfoManager>.Instance.RoleId)
        {
            IsMy = true;
            EventDelegate.Add(mPlayerInfoNewView._Sign.onSubmit, SignClose);
            FrameBase.Singleton<NetMessageSendManager>.Instance.SendRoleInfo(RoleIdData);
            FrameBase.Singleton<NetMessageSendManager>.Instance.SendFlowerRankList(RoleIdData);
            mPlayerInfoNewView._ChangeHeadBtn.SetActive(true);
            mPlayerInfoNewView._ChangeNameBtn.SetActive(true);
            mPlayerInfoNewView._Sign.GetComponent<Collider2D>().enabled = true;
        }
        else
        {
            IsMy = false;
            FrameBase.Singleton<NetMessageSendManager>.Instance.SendRoleInfo(RoleIdData);
            FrameBase.Singleton<NetMessageSendManager>.Instance.SendFlowerRankList(RoleIdData);
            mPlayerInfoNewView._ChangeHeadBtn.SetActive(false);
            mPlayerInfoNewView._ChangeNameBtn.SetActive(false);
            mPlayerInfoNewView._Sign.GetComponent<Collider2D>().enabled = false;
        }

        mPhotoInfo.SetPhotoInfo(IsMy);
    }

    /// <summary>
    /// Maps a photo reply onto the four slots. photos and revieweds are parallel '_'-separated
    /// lists; for example photos "0.jpg_2.jpg" with revieweds "1_0" gives phonestate[0] = "1" and
    /// phonestate[2] = "0", leaving slots 1 and 3 null.
    /// </summary>
    public void FirstSetPhone(GcGetPhoto obj)
    {
        // Clear all slot state first so slots missing from this reply end up empty rather than
        // keeping older data.
        for (int i = 0; i < this.phonestate.Length; i++)
        {
            this.phonestate[i] = null;
            this.phonetex[i] = null;
        }
        for (int i = 0; i < Pictures.Length; i++)
        {
            this.Pictures[i].SetData(this.IsMy, null);
        }
        string[] pics = obj.photos.Split('_');
        string[] revies = obj.revieweds.Split('_');
        for (int i = 0; i < pics.Length; i++)
        {
            // Only the names "0.jpg" to "3.jpg" are used; any other entry is ignored.
            switch (pics[i])
            {

                case "0.jpg":
                    {
                        this.phonestate[0] = revies[i];

                        break;
                    }
                case "1.jpg":
                    {
                        this.phonestate[1] = revies[i];
                        break;
                    }
                case "2.jpg":
                    {
                        this.phonestate[2] = revies[i];
                        break;
                    }
                case "3.jpg":
                    {
                        this.phonestate[3] = revies[i];
                        break;
                    }
            }
        }
        DownList.Clear();
        // For the player's own profile each slot with a state first looks for a local texture, and
        // only slots not found locally are queued for download.
        if (IsMy)
        {
            for (int i = 0; i < phonestate.Length; i++)
            {
                if (!string.IsNullOrEmpty(phonestate[i]))
                {
                    phonetex[i] = PhoneManager.Intance.GetTexture("/" + i + ".jpg", 600, 600, i);
                    if (phonetex[i] == null)
                    {
                        DownList.Add(i);
                    }

                }

            }
            this.GaginSetTex();
        }
        else
        {
            for (int i = 0; i < phonestate.Length; i++)
            {
                // For another player's profile, slots whose state is "0" or "2" are left out of
                // the download list; all other non-empty states are queued.
                if (!string.IsNullOrEmpty(phonestate[i]) && this.phonestate[i] != "0" && this.phonestate[i] != "2")
                {
                    DownList.Add(i);
                }

            }
        }
        PhoneManager.Intance.DownByPhoinList();

    }


    /// <summary>
    /// Pushes the current photo data into each slot: empty slots get SetData(IsMy, null), and
    /// filled slots get SetData(true, texture), where the texture may still be null until it is
    /// downloaded.
    /// </summary>
    public void GaginSetTex()
    {
        for (int i = 0; i < this.phonestate.Length; i++)
        {
            if (string.IsNullOrEmpty(phonestate[i]))
            {
                this.Pictures[i].SetData(this.IsMy, null);
            }
            else
            {
                this.Pictures[i].SetData(true, phonetex[i]);
            }
        }
    }

    /// <summary>
    /// index must be a slot from 0 to 3, matching the Pictures array.
    /// </summary>
    public void SetDownTex(int index, Texture2D data)
    {
        this.Pictures[index].SetData(this.IsMy, data);
    }



    public override void OnOpen()
    {
        mplayerInfoNumer.OnOpen();
        // Resetting to 0 makes sure SetOneBtn(1) is not skipped by its same-tab check, so the
        // panel always reopens on the basic info tab.
        CurrentBtn = 0;
        SetOneBtn(1);
        // These five listeners are removed again in OnClose; OnOpen and OnClose are expected to
        // run in pairs.
        FrameBase.Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_InfoChangeInfo, InfoChangeInfo);
        FrameBase.Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveSignChange, ReceiveSignChange);
        FrameBase.Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveRoleInfo, ReceiveRoleInfo);
        FrameBase.Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ChnageMenuInfo, ChnageMenuInfo);
        FrameBase.Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_ReceiveFlowerRank, ReceiveFlowerRank);

        mPlayerInfoNewView._tweenAlpha.ResetToBeginning();
        mPlayerInfoNewView._tweenAlpha.PlayForward();
        mPlayerInfoNewView._TweenPos.ResetToBeginning();
        mPlayerInfoNewView._TweenPos.PlayForward();
        // An empty or missing config value hides the label, otherwise the value is shown after a
        // fixed prefix; the value under key "14" below is handled the same way.
        string phone = FrameBase.Singleton<ClientConstant>.Instance.GetValue("13");
        if (phone == null || phone.Length == 0)
        {
            mPlayerInfoNewView._Phone.gameObject.SetActive(false);
        }
        else
        {
            mPlayerInfoNewView._Phone.text = "客服电话: " + FrameBase.Singleton<ClientConstant>.Instance.GetValue("13");
        }

        string wx = FrameBase.Singleton<ClientConstant>.Instance.GetValue("14");
        if (wx == null || wx.Length == 0)
        {
            mPlayerInfoNewView._WX.gameObject.SetActive(false);
        }
        else
        {
            mPlayerInfoNewView._WX.text = "客服微信公众号:  " + FrameBase.Singleton<ClientConstant>.Instance.GetValue("14");
        }

        for (int i = 0, max = Pictures.Length; i < max; i++)
        {
            Pictures[i].OnOpen();
        }
        base.OnOpen();
    }

    /// <summary>
    /// Fills the five ranking rows with ranks starting at 1; for example three entries open rows 0
    /// to 2 with ranks 1 to 3 and close rows 3 and 4. A null or empty list closes every row.
    /// </summary>
    private void ReceiveFlowerRank(object obj)
    {
        GcFriendSendFlowerRank data = obj as GcFriendSendFlowerRank;
        if (data.info == null || data.info.Count < 1)
        {
            for (int i = 0; i < this.infoflowers.Length; i++)
            {
                this.infoflowers[i].OnClose();
            }
            return;
        }


        if (data.info.Count <= this.infoflowers.Length)
        {
            for (int i = 0; i < data.info.Count; i++)
            {
                this.infoflowers[i].OnOpen();
                this.infoflowers[i].SetData(data.info[i], i + 1);
            }
            for (int i = data.info.Count; i < this.infoflowers.Length; i++)
            {
                this.infoflowers[i].OnClose();
            }
        }
        else
        {
            // With more than five entries only the first five are shown and the total count is
            // logged.
            for (int i = 0; i < this.infoflowers.Length; i++)
            {
                this.infoflowers[i].OnOpen();
                this.infoflowers[i].SetData(data.info[i], i + 1);
            }

            Debug.Log("送花超过5人" + data.info.Count);
        }

    }

    private void ChnageMenuInfo(object obj)
    {
        mPlayerInfoNewView._NameLab.text = FrameBase.Singleton<PlayerInfoManager>.Instance.Name;
    }

    private GameObject FrameEffect;
    /// <summary>
    /// If an effect already exists and its name contains the effect name for this id, it is
    /// switched off and on to restart; otherwise the old one is destroyed and a new one is loaded
    /// asynchronously. The parameter array is read by LoadEffect as parent, render order and scale.
    /// </summary>
    private void InspectEffect(string id)
    {
        if (FrameEffect != null)
        {
            if (FrameEffect.name.Contains(FrameBase.Singleton<FaceManager>.Instance.GetEffect(id)))
            {
                FrameEffect.SetActive(false);
                FrameEffect.SetActive(true);
            }
            else
            {
                GameObject.DestroyImmediate(FrameEffect);
                FrameBase.SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(FrameBase.Singleton<FaceManager>.Instance.GetEffect(id),
                   LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, new object[] { mPlayerInfoNewView._HeadFranSpr.transform, 1, 0.5f });
            }
        }
        else
        {
            FrameBase.SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(FrameBase.Singleton<FaceManager>.Instance.GetEffect(id),
                   LoadType.Type_UnFightEffect, LoadEffect, TextData.Asset_Prefab, new object[] { mPlayerInfoNewView._HeadFranSpr.transform, 1, 0.5f });
        }
    }

    private void DestoryEffect()
    {
        if (FrameEffect != null)
            GameObject.DestroyImmediate(FrameEffect);
    }

    /// <summary>
    /// Refreshes name and head from PlayerInfoManager; Face is "head,frame" split by a comma, and
    /// fewer than two parts fall back to a random face.
    /// </summary>
    private void InfoChangeInfo(object obj)
    {
        mPlayerInfoNewView._NameLab.text = FrameBase.Singleton<PlayerInfoManager>.Instance.Name;

        string[] tex = FrameBase.Singleton<PlayerInfoManager>.Instance.Face.Split(',');
        if (tex == null || tex.Length < 2)
        {
            tex = FrameBase.Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        mPlayerInfoNewView._HeadSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(tex[0]);
        mPlayerInfoNewView._HeadFranSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(tex[1]);
        mPlayerInfoNewView._HeadBlack.SetActive(false);

    }

    /// <summary>
    /// data[0] is the parent Transform, data[1] a boxed int render offset and data[2] a boxed float
    /// scale, matching the array built in InspectEffect; the casts need exactly those boxed types.
    /// </summary>
    void LoadEffect(UnityEngine.Object obj, params object[] data)
    {
        Transform dad = data[0] as Transform;
        FrameEffect = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform thisTransform = FrameEffect.transform;
        thisTransform.SetParent(dad.transform);
        thisTransform.localPosition = CommonUtil.V3Zero;
        thisTransform.localScale = CommonUtil.V3One;
        int childCount = thisTransform.childCount;
        int order = (int)data[1];
        float scale1 = (float)data[2];
        Vector3 scale = new Vector3(scale1, scale1, scale1);
        // Each direct child of the effect is scaled (0.5 for the head frame) and given a
        // UIEffectQueue tied to the parent widget so it renders relative to it.
        for (int i = 0; i < childCount; i++)
        {
            Transform t = thisTransform.GetChild(i);
            t.transform.localScale = scale;
            UIEffectQueue queue = t.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = dad.gameObject;
            queue.rendererOffset = order;
        }
    }

    private void ReceiveRoleInfo(object obj)
    {
        GcRoleInfo data = obj as GcRoleInfo;
        // The local player's cached data is only updated when the reply is for the player's own
        // role; the labels below are filled in either case.
        if (data.roleInfo.roleId == FrameBase.Singleton<PlayerInfoManager>.Instance.RoleId)
        {
            FrameBase.Singleton<PlayerInfoManager>.Instance.Name = data.roleInfo.name;
            FrameBase.Singleton<PlayerInfoManager>.Instance.RoleId = data.roleInfo.roleId;
            FrameBase.Singleton<PlayerInfoManager>.Instance.UserID = data.roleInfo.userId;
            FrameBase.Singleton<PlayerInfoManager>.Instance.Sex = data.roleInfo.sex;
            FrameBase.Singleton<PlayerInfoManager>.Instance.Sign = data.roleInfo.signature;
            FrameBase.Singleton<PlayerInfoManager>.Instance.Area = data.roleInfo.area;
            FrameBase.Singleton<PlayerInfoManager>.Instance.Face = data.roleInfo.face;
            FrameBase.Singleton<PlayerInfoManager>.Instance.Frame = data.roleInfo.frame;
            FrameBase.Singleton<PlayerInfoManager>.Instance.Diamond = data.roleInfo.diamond;
            FrameBase.Singleton<PlayerInfoManager>.Instance.Love = data.roleInfo.love;
            FrameBase.Singleton<PlayerInfoManager>.Instance.Money = data.roleInfo.gold;
            FrameBase.Singleton<PlayerInfoManager>.Instance.Crystal = data.roleInfo.crystal;
            FrameBase.Singleton<PlayerInfoManager>.Instance.Essence = data.roleInfo.rune;
            // Experience and fight score are cast to int for the cache.
            FrameBase.Singleton<PlayerInfoManager>.Instance.Exp = (int)data.roleInfo.exp;
            FrameBase.Singleton<PlayerInfoManager>.Instance.PlayerGradeScore = data.roleInfo.score;
            FrameBase.Singleton<PlayerInfoManager>.Instance.Level = data.roleInfo.level;
            FrameBase.Singleton<PlayerInfoManager>.Instance.BestGradeScore = (int)data.roleInfo.detail.fightScore;
        }
        UseID = data.roleInfo.userId;
        mPlayerInfoNewView._NameLab.text = data.roleInfo.name;
        mPlayerInfoNewView._IDlab.text = data.roleInfo.userId;
        this.mPlayerInfoNewView._LocalLab.text = data.roleInfo.area;
        mPlayerInfoNewView._Sign.value = data.roleInfo.signature;
        mPlayerInfoNewView._LevelLab.text = "Lv" + data.roleInfo.level;
        mPlayerInfoNewView._FenSiLab.text = ShowNumText.Intance.ByNumToString(data.roleInfo.detail.fans);
        mPlayerInfoNewView._PopularLab.text = ShowNumText.Intance.ByNumToString(data.roleInfo.detail.flowers);
        string[] tex = data.roleInfo.face.Split(',');
        if (tex == null || tex.Length < 2)
        {
            tex = FrameBase.Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        mPlayerInfoNewView._HeadSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(tex[0]);
        mPlayerInfoNewView._HeadFranSpr.spriteName = FrameBase.Singleton<FaceManager>.Instance.GetIcon(tex[1]);
        mPlayerInfoNewView._HeadBlack.SetActive(false);

        // Sex 0 shows the girl sprite and 1 the boy sprite; any other value leaves the sprite
        // unchanged.
        if (data.roleInfo.sex == 0)
        {
            mPlayerInfoNewView._SexSpr.spriteName = TextData.GirlSpr;
        }
        else if (data.roleInfo.sex == 1)
        {
            mPlayerInfoNewView._SexSpr.spriteName = TextData.BoySpr;
        }

        this.mPlayerInfoNewView._ScrollViewFlowerLab.text = ShowNumText.Intance.ByNumToString(data.roleInfo.detail.flowers);

        // The photo request is sent only after role info arrives, so photos are always loaded
        // after the profile data.
        FrameBase.Singleton<NetMessageSendManager>.Instance.SendGetPhone(RoleIdData);
    }

    private void ReceiveSignChange(object obj)
    {
        GcSignChange data = obj as GcSignChange;
        if (data.errorCode == 5)//改成成功
        {
            // On success the typed text becomes the cached signature; the other branches put the
            // cached signature back into the input.
            FrameBase.Singleton<PlayerInfoManager>.Instance.Sign = mPlayerInfoNewView._Sign.value;
            TipsProxy.Instance.SetData(TextData.PlayerinfoSignScuess);
        }
        else 
        if (data.errorCode == 6)//文字不通过
        {
            TipsProxy.Instance.SetData(TextData.PlayerinfoSignfail);
            mPlayerInfoNewView._Sign.value = FrameBase.Singleton<PlayerInfoManager>.Instance.Sign;
        }
        else//服务器提示出错
        {
            TipsProxy.Instance.SetData(TextData.PlayerinfoSignAbn);
            mPlayerInfoNewView._Sign.value = FrameBase.Singleton<PlayerInfoManager>.Instance.Sign;
        }

    }

    public override void OnClose()
    {
        FrameBase.Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_InfoChangeInfo, InfoChangeInfo);
        FrameBase.Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveSignChange, ReceiveSignChange);
        FrameBase.Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveRoleInfo, ReceiveRoleInfo);
        // Also detaches the submit handler that OnInitData adds for the player's own profile.
        EventDelegate.Remove(mPlayerInfoNewView._Sign.onSubmit, SignClose);
        FrameBase.Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ReceiveFlowerRank, ReceiveFlowerRank);
        FrameBase.Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_ChnageMenuInfo, ChnageMenuInfo);
        mplayerInfoNumer.OnClose();
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose is called first so all listeners are removed before the children are destroyed.
        this.OnClose();
        Click1 = null;
        mPhotoInfo.OnDestroy();
        mplayerInfoNumer.OnDestroy();
        for (int i = 0, max = this.Pictures.Length; i < max; i++)
        {
            Pictures[i].OnDestroy();
            Pictures[i] = null;
        }
        Pictures = null;

        mPlayerInfoNewViewData.UnRegistMessageHandler();
        base.OnDestroy();
        mPlayerInfoNewView = null;
        mPlayerInfoNewViewData = null;
        Instance = null;
    }
    #region 定义
    /// <summary>
    /// Inside this class, Action resolves to this parameterless delegate instead of System.Action,
    /// so OpenTipsPanel and Click1 use this type.
    /// </summary>
    public delegate void Action();

    #endregion
}
