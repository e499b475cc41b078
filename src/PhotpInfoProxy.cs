/*
 * Drives the enlarged photo viewer. It has four item proxies for the photo slots and a large
 * texture for the selected slot, and for the user's own photos it adds a delete button whose
 * confirm control sends a delete request. Slot textures and state strings come from the phonetex
 * and phonestate arrays of PlayerInfoNewProxy.Instance, indexed by slot. ClickThis and ClickPre
 * pick the slot, and both branch on IsMy, so SetPhotoInfo must run first. ClickLocal holds the
 * slot that a delete confirmation will act on.
 */
using UnityEngine;
using FrameBase;
public class PhotpInfoProxy : FrameBase.BaseViewProxy
{
    private PhotpInfoView mPhotpInfoView;
    private PhotpInfoViewData mPhotpInfoViewData;
    /// <summary>
    /// One item proxy per slot, created in OnInit for slots 0 to 3 and indexed by slot number.
    /// </summary>
    private PhotoinfoPreProxy[] pthotpres;
    /// <summary>
    /// Set in OnInit and cleared in OnDestroy, so it is non-null only while the viewer exists.
    /// </summary>
    public static PhotpInfoProxy Instance;
    public bool IsMy;
    /// <summary>
    /// Slot the delete confirmation acts on, or -1 when nothing may be deleted. ClickThis and
    /// ClickPre set it only in their IsMy branches with a photo, which are the only branches that
    /// show _del.
    /// </summary>
    private int ClickLocal = -1;
    public PhotpInfoProxy()
    {
    }
    public override void OnInit(GameObject obj)
    {
        mView = new PhotpInfoView(obj);
        mPhotpInfoView = mView as PhotpInfoView;

        // Sizes the background to cover the screen in UI units. A 1920x1080 screen with scale 0.5
        // gives 960x540, and CeilToInt rounds a fractional 540.5 up to 541.
        float scale = FrameBase.SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mPhotpInfoView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mPhotpInfoView._bg.width = Mathf.CeilToInt(Screen.width * scale);

        pthotpres = new PhotoinfoPreProxy[4];
        InitItem(mPhotpInfoView._item0, 0);
        InitItem(mPhotpInfoView._item1, 1);
        InitItem(mPhotpInfoView._item2, 2);
        InitItem(mPhotpInfoView._item3, 3);
        // The full-screen background doubles as the close button.
        UIEventListener.Get(mPhotpInfoView._bg.gameObject).onClick = OnClickExit;
        UIEventListener.Get(mPhotpInfoView._del).onClick = OnClickDelect;
        UIEventListener.Get(mPhotpInfoView._D).onClick = OnClickD;
        Instance = this;
        // The viewer starts hidden, but Instance is already set, so ClickThis or ClickPre can be
        // called on it before it opens.
        OnClose();
    }
    public void SetPhotoInfo(bool isme)
    {
        IsMy = isme;
    }
    void OnClickExit(GameObject go)
    {
        OnClose();
    }
    /// <summary>
    /// Toggles the confirm control _D, so a second click on _del hides it again.
    /// </summary>
    void OnClickDelect(GameObject go)
    {
        if (mPhotpInfoView._D.activeInHierarchy)
        {
            mPhotpInfoView._D.SetActive(false);
        }
        else
        {
            mPhotpInfoView._D.SetActive(true);
        }
    }
    /// <summary>
    /// Relies on ClickLocal being a valid slot, which holds when _D was reached through a visible
    /// _del.
    /// </summary>
    void OnClickD(GameObject go)
    {
        FrameBase.Singleton<NetMessageSendManager>.Instance.SendDelPhone(ClickLocal);
        // The slot's arrays are cleared before ClickPre runs, so ClickPre sees an empty state
        // string and shows the empty placeholder for that slot.
        PlayerInfoNewProxy.Instance.phonestate[ClickLocal] = null;
        PlayerInfoNewProxy.Instance.phonetex[ClickLocal] = null;
        ClickPre(ClickLocal);
        PlayerInfoNewProxy.Instance.GaginSetTex();
    }
    /// <summary>
    /// 主界面点击
    /// </summary>
    /// <param name="local"></param>
    public void ClickThis(int local)
    {
        // Cleared first, so an empty slot or another player's photo leaves nothing selected for
        // deletion.
        ClickLocal = -1;
        SetClickBtnSpr(local);
        if (IsMy)
        {
            if (PlayerInfoNewProxy.Instance.phonetex[local] == null)
            {
                mPhotpInfoView._tesSv.gameObject.SetActive(false);
                mPhotpInfoView._notex.SetActive(true);
                mPhotpInfoView._del.SetActive(false);
                mPhotpInfoView._D.SetActive(false);
            }
            else
            {
                ClickLocal = local;
                mPhotpInfoView._tesSv.gameObject.SetActive(true);
                mPhotpInfoView._tesSv.ResetPosition();
                mPhotpInfoView._notex.SetActive(false);
                mPhotpInfoView._Texture.mainTexture = PlayerInfoNewProxy.Instance.phonetex[local];
                mPhotpInfoView._del.gameObject.SetActive(true);
                mPhotpInfoView._D.SetActive(false);
                // State strings other than "0", "1" and "2" match no branch and leave _state and
                // _tips as they were; _del and _D are already set above.
                string _state = PlayerInfoNewProxy.Instance.phonestate[local];

                if (_state == "0")
                {
                    mPhotpInfoView._state.gameObject.SetActive(true);
                    mPhotpInfoView._tips.SetActive(true);
                    mPhotpInfoView._state.spriteName = "xc_shenhe1";
                    //审核中
                }
                else if (_state == "1")
                {
                    // "1" hides both the state sprite and the tips.
                    mPhotpInfoView._tips.SetActive(false);
                    mPhotpInfoView._state.gameObject.SetActive(false);
                }
                else if (_state == "2")
                {
                    mPhotpInfoView._tips.SetActive(true);
                    mPhotpInfoView._state.gameObject.SetActive(true);
                    mPhotpInfoView._state.spriteName = "xc_weitongguo1";
                    //未通过
                }
            }

        }
        else
        {
            // For another player's slots, only the photo or the empty placeholder is shown, and
            // the delete button stays hidden.
            if (PlayerInfoNewProxy.Instance.phonetex[local] == null)
            {
                mPhotpInfoView._tesSv.gameObject.SetActive(false);
                mPhotpInfoView._notex.SetActive(true);
                mPhotpInfoView._del.SetActive(false);
                mPhotpInfoView._D.SetActive(false);
            }
            else
            {
                mPhotpInfoView._tesSv.gameObject.SetActive(true);
                mPhotpInfoView._tesSv.ResetPosition();
                mPhotpInfoView._notex.SetActive(false);
                mPhotpInfoView._Texture.mainTexture = PlayerInfoNewProxy.Instance.phonetex[local];
                mPhotpInfoView._tips.SetActive(false);
                mPhotpInfoView._del.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 内部item调用
    /// </summary>
    /// <param name="loacal"></param>
    public void ClickPre(int loacal)
    {
        SetClickBtnSpr(loacal);
        // Walks every slot, not just the clicked one, so all item proxies are refreshed from the
        // shared arrays. phonestate must have no more entries than the four item proxies. Unlike
        // ClickThis, a slot counts as empty when its state string is null or empty, not when its
        // texture is null.
        int num = PlayerInfoNewProxy.Instance.phonestate.Length;
        for (int i = 0; i < num; i++)
        {
            if (string.IsNullOrEmpty(PlayerInfoNewProxy.Instance.phonestate[i]))
            {
                // Empty slots get a null texture and state. The large view switches to the
                // placeholder only when the empty slot is the clicked one.
                pthotpres[i].SetData(null, null);
                if (i == loacal)
                {
                    mPhotpInfoView._tesSv.gameObject.SetActive(false);
                    mPhotpInfoView._notex.SetActive(true);
                    mPhotpInfoView._del.SetActive(false);
                    mPhotpInfoView._tips.SetActive(false);
                    mPhotpInfoView._state.gameObject.SetActive(false);
                }
                continue;
            }
            pthotpres[i].SetData(PlayerInfoNewProxy.Instance.phonetex[i], PlayerInfoNewProxy.Instance.phonestate[i]);
            if (i == loacal)
            {
                mPhotpInfoView._tesSv.gameObject.SetActive(true);
                mPhotpInfoView._tesSv.ResetPosition();
                mPhotpInfoView._notex.SetActive(false);
                mPhotpInfoView._Texture.mainTexture = PlayerInfoNewProxy.Instance.phonetex[i];

                if (IsMy)
                {
                    ClickLocal = loacal;
                    mPhotpInfoView._del.gameObject.SetActive(true);
                    mPhotpInfoView._D.SetActive(false);
                    // Same state mapping as ClickThis: "0" and "2" show the state sprite and tips
                    // with different sprites, and "1" hides both.
                    if (PlayerInfoNewProxy.Instance.phonestate[i] == "0")
                    {
                        mPhotpInfoView._state.gameObject.SetActive(true);
                        mPhotpInfoView._state.spriteName = "xc_shenhe1";
                        mPhotpInfoView._tips.SetActive(true);
                    }
                    else if (PlayerInfoNewProxy.Instance.phonestate[i] == "1")
                    {
                        mPhotpInfoView._state.gameObject.SetActive(false);
                        mPhotpInfoView._tips.SetActive(false);
                    }
                    else if (PlayerInfoNewProxy.Instance.phonestate[i] == "2")
                    {
                        mPhotpInfoView._state.gameObject.SetActive(true);
                        mPhotpInfoView._state.spriteName = "xc_weitongguo1";
                        mPhotpInfoView._tips.SetActive(true);
                        mPhotpInfoView._del.gameObject.SetActive(true);
                        mPhotpInfoView._D.SetActive(false);
                    }
                }
                else
                {
                    mPhotpInfoView._del.gameObject.SetActive(false);
                    mPhotpInfoView._tips.SetActive(false);
                    mPhotpInfoView._state.gameObject.SetActive(false);
                }
            }
        }

    }
    /// <summary>
    /// Calls the item proxy's own click handler for that slot with a null GameObject; index must be
    /// 0 to 3.
    /// </summary>
    public void SetClick(int index)
    {
        pthotpres[index].OnClickThis(null);
    }
    /// <summary>
    /// Tells each of the four item proxies which slot is now selected.
    /// </summary>
    public void SetClickBtnSpr(int local)
    {
        int num = pthotpres.Length;
        for (int i = 0; i < num; i++)
        {
            pthotpres[i].SetClick(local);
        }

    }
    /// <summary>
    /// Builds the proxy for one slot and stores it at the same index, so pthotpres[i] serves slot
    /// i.
    /// </summary>
    private void InitItem(GameObject go, int index)
    {
        PhotoinfoPreProxy pre = new PhotoinfoPreProxy();
        pre.OnInit(go);
        pre.SetLocal(index);
        pthotpres[index] = pre;
    }


    public override void OnOpen()
    {
        // Stacks the child panels above this panel. With a depth of 10, the scroll panel gets 11
        // and the photo panel 12, and NGUI draws higher depths on top.
        mPhotpInfoView._svpanel.depth = mPhotpInfoView._this.depth + 1;
        mPhotpInfoView._phonepanel.depth = mPhotpInfoView._this.depth + 2;
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Closes first, then destroys the item proxies before the base view is torn down. Instance
        // is cleared so static callers no longer reach a destroyed viewer.
        OnClose();
        int num = pthotpres.Length;
        for (int i = 0; i < num; i++)
        {
            pthotpres[i].OnDestroy();
            pthotpres[i] = null;
        }
        pthotpres = null;
        base.OnDestroy();
        mPhotpInfoView = null;
        Instance = null;
        mPhotpInfoViewData = null;
    }

}
