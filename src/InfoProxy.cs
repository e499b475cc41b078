/*
 * Drives the player info popup. OnInit builds InfoView, fits the background to the screen, wires
 * four buttons and plays the open tween, and OnInitData fills the view from a PsRoleInfo. mData
 * holds the shown role and is read again by the details, follow and send-flower handlers, so
 * OnInitData has to run before those clicks. Following sends the shown role id, kept in friendids,
 * as a friend request, while details and send-flower hand the role to another view and then close
 * this one. A head-frame effect can be loaded under the frame sprite and is kept in FrameEffect.
 */
using System.Collections.Generic;
using Communication;
using FrameBase;
using UnityEngine;
using Protocol;

public class InfoProxy : BaseViewProxy
{
    private InfoView mInfoView;
    //个人数据 
    private PsRoleInfo mData;
    /// <summary>
    /// Instance created by LoadHeadEffect under the head frame; InspectEffect checks its name to
    /// decide between restarting it and reloading it.
    /// </summary>
    private GameObject FrameEffect;

    //要请求的好友列表
    private List<string> friendids = new List<string>();

    public override void OnInit(GameObject obj)
    {
        mView = new InfoView(obj);
        mInfoView = mView as InfoView;
        
        float _scalPer = UIManager.Instance.GetScalePre();
        // The background covers the screen in UI units, e.g. a 1920x1080 screen with scale 0.5
        // gives a 960 x 540 sprite after CeilToInt.
        mInfoView._bg.height = Mathf.CeilToInt(Screen.height * _scalPer);
        mInfoView._bg.width = Mathf.CeilToInt(Screen.width * _scalPer);
        mInfoView._bg.transform.localScale = Vector3.one;
        
        UIEventListener.Get(mInfoView._guanzhu.gameObject).onClick += OnClickGuanzhu;
        UIEventListener.Get(mInfoView._sendflower).onClick += OnClickSendFlower;
        UIEventListener.Get(mInfoView._exit).onClick += OnClickExit;
        UIEventListener.Get(mInfoView._detailbtn).onClick += OnClickInfo;

        OnOpen();
    }

    void OnClickInfo(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // InitBtnspr2 runs once the detail view is shown and passes it mData.roleId; this popup
        // then closes.
        UIManager.Instance.ShowUI<PlayerInfoNewProxy>(UI_SkinID.UI_PlayerInfo, UIAnchorType.Center, false, false, InitBtnspr2);
        OnClose();
    }

    void InitBtnspr2(UIInfo info)
    {
        info.m_ViewBaseProxy.OnInitData(mData.roleId);
    }

    void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        UIManager.Instance.CloseUI(UI_SkinID.UI_Info);
    }

    void OnClickGuanzhu(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The label text doubles as the followed state: once it reads HaveGuanzhi, a further press
        // only shows a tip.
        if (mInfoView._guanzhulab.text == TextData.HaveGuanzhi)
        {
            TipsProxy.Instance.SetData(TextData.HaveGuanzhi);
        }
        else
        {
            // The button is disabled and relabelled before the request is sent, without waiting
            // for a reply.
            mInfoView._guanzhu.enabled = false;
            mInfoView._guanzhulab.text = TextData.HaveGuanzhi;
            // friendids holds only the shown role id, set by SetData.
            Singleton<NetMessageSendManager>.Instance.SendAddFriends(Singleton<PlayerInfoManager>.Instance.RoleId, friendids);
        }
    }

    void OnClickSendFlower(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SendFlowerProxy.Instnace.SetData(mData);
        OnClose();
    }

    public override void OnInitData(object obj)
    {
        // An argument that is not a PsRoleInfo leaves mData null, and SetData then throws when it
        // reads mData.roleId.
        mData = obj as PsRoleInfo;
        SetData();
    }

    void LoadHeadEffect(UnityEngine.Object obj, params object[] data)
    {
        // data is [parent transform, renderer offset, scale], which InspectEffect passes as
        // [_headframe.transform, 1, 0.6f].
        Transform a = data[0] as Transform;

        FrameEffect = GameObject.Instantiate(obj) as GameObject;
        Transform transform = FrameEffect.transform;
        transform.SetParent(a.transform);
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;

        int count = transform.childCount;

        Transform childTransform;

        // Each direct child gets a uniform scale, e.g. 0.6 gives (0.6, 0.6, 0.6), plus its own
        // UIEffectQueue tied to the parent widget; the root keeps scale one.
        float x = (float)data[2];
        Vector3 localScale = new Vector3(x, x, x);       
        for (int i = 0; i < count; i++)
        {
            childTransform = transform.GetChild(i);
            childTransform.transform.localScale = localScale;
            UIEffectQueue queue = childTransform.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = a.gameObject;
            int rendererOffset = (int)data[1];
            queue.rendererOffset = rendererOffset;
        }
    }

    void InspectEffect( string id)
    {
        if(FrameEffect!=null)
        {
            // A name containing the string that GetEffect returns counts as the same effect, which
            // is restarted by toggling it off and on; any other effect is destroyed and a new one
            // loaded.
            if(FrameEffect.name.Contains(Singleton<FaceManager>.Instance.GetEffect(id)))
            {
                FrameEffect.SetActive(false);
                FrameEffect.SetActive(true);
            }else
            {
                GameObject.DestroyImmediate(FrameEffect);

                ResourceManager.Instance.NewLoadResourcesAsync(Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mInfoView._headframe.transform, 1, 0.6f);
            }
        }else
        {
            ResourceManager.Instance.NewLoadResourcesAsync(Singleton<FaceManager>.Instance.GetEffect(id), LoadType.Type_UnFightEffect, LoadHeadEffect, TextData.Asset_Prefab, mInfoView._headframe.transform, 1, 0.6f);
        }     
    }

    private void DestoryEffect()
    {
        if (FrameEffect != null)
        {
            GameObject.DestroyImmediate(FrameEffect);
        }
    }

    public void SetData()
    {
        // friendids is reset to hold only the shown role, so a follow press targets that role
        // alone.
        if(friendids!= null)
            friendids.Clear();
        friendids.Add(mData.roleId);
        // face is read as "head,frame"; a value with no comma splits into one part and is replaced
        // with a random face from FaceManager.
        string[] arr = mData.face.Split(',');
        if (arr == null || arr.Length < 2)
        {
            arr = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        if (arr == null || arr.Length < 2)
        {
            arr = Singleton<FaceManager>.Instance.RandomFace().Split(',');
        }
        // Both parts are icon ids that FaceManager turns into sprite names.
        mInfoView._head.spriteName = Singleton<FaceManager>.Instance.GetIcon(arr[0]);
        mInfoView._headframe.spriteName = Singleton<FaceManager>.Instance.GetIcon(arr[1]);
        mInfoView._black.SetActive(false);
        // The sex icon comes from the shown role's mData; other values leave the sprite unchanged.
        if (mData.sex == 0)
        {
            mInfoView._sex.spriteName = TextData.GirlSpr;
        }
        else if (mData.sex == 1)
        {
            mInfoView._sex.spriteName = TextData.BoySpr;
        }
        mInfoView._name.text = mData.name;
        //鲜花数
        mInfoView._flower.text = ShowNumText.Intance.ByNumToString(mData.detail.flowers);
        //粉丝数
        mInfoView._fensi.text = ShowNumText.Intance.ByNumToString(mData.detail.fans);
        //签名
        mInfoView._sign.text = mData.signature;
        //地区
        mInfoView._lical.text = mData.area; 
        mInfoView._chat.SetActive(false);
        //关注
        mInfoView._guanzhu.enabled = true;
        // The follow button is re-enabled and relabelled on every SetData, so a followed state
        // does not carry over to the next role shown.
        mInfoView._guanzhulab.text = TextData.Guanzhu;

    }

    public override void OnOpen()
    {
        // The tween restarts from its beginning each time the popup opens.
        mInfoView._tweenPos.ResetToBeginning();
        mInfoView._tweenPos.PlayForward();
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mInfoView = null;
    }

}
