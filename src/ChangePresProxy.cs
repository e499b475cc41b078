/*
 * Drives one face tile in a face picker. SetData assigns the face id, the icon and a locked or
 * unlocked look, and SetID later moves the selection mark. A click passes the tile's id to
 * ChangeHeadProxy.
 */
using UnityEngine;
using System;
using Protocol;
using FrameBase;

public class ChangePresProxy : FrameBase.BaseViewProxy
{
    ChangePresView mChangePresView;
    /// <summary>
    /// Face id shown by this tile; set by SetData and compared in SetID.
    /// </summary>
    public string ID;
    /// <summary>
    /// Despite its name, true marks the tile as usable: SetData gives it soft clipping, and SetID
    /// can select it.
    /// </summary>
    bool HaveLock;
    public ChangePresProxy()
    {

    }
    public override void OnInit(GameObject obj)
    {
        mView = new ChangePresView(obj);
        mChangePresView = mView as ChangePresView;
        UIEventListener.Get(mChangePresView._spr.gameObject).onClick += OnClickSpr;
        OnOpen();
        OnOpen();
    }
    void OnClickSpr(GameObject go)
    {
        ChangeHeadProxy.Instance.SetData(ID);  
    }
    public void SetDepth(int depth)
    {
        mChangePresView._panel.depth = depth;
    }
    public void SetData(string id, bool havelock = true)
    {
        ID = id;
        HaveLock = havelock;
        mChangePresView._spr.spriteName = FaceManager.Instance.GetIcon(id);
        if (havelock)
        {
            mChangePresView._panel.clipping = UIDrawCall.Clipping.SoftClip;
            mChangePresView._panel.gameObject.SetActive(false);
            mChangePresView._panel.gameObject.SetActive(true);
            // Face is read as comma-separated ids, and the tile is marked in use when its id
            // matches the first or second part; Face needs at least two parts, or the [1] index
            // throws.
            if (id == PlayerInfoManager.Instance.Face.Split(',')[0] || id == PlayerInfoManager.Instance.Face.Split(',')[1])
            {
                mChangePresView._use.SetActive(true);
                mChangePresView._click.SetActive(true);
            }
            else
            {
                mChangePresView._use.SetActive(false);
                mChangePresView._click.SetActive(false);
            }
        }
        else
        {

            // An unusable tile gets GrayLightColor clipping and shows neither mark.
            mChangePresView._panel.clipping = UIDrawCall.Clipping.GrayLightColor;
            mChangePresView._panel.gameObject.SetActive(false);
            mChangePresView._panel.gameObject.SetActive(true);
            mChangePresView._use.SetActive(false);
            mChangePresView._click.SetActive(false);
        }

    }
    /// <summary>
    /// Marks this tile as the current selection only when its id equals the given id and it is
    /// unlocked; every other tile clears its mark.
    /// </summary>
    public void SetID(string id)
    {
        if (id == ID && HaveLock)
        {
            mChangePresView._click.SetActive(true);
        }
        else
        {
            mChangePresView._click.SetActive(false);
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
        base.OnDestroy();
        mChangePresView = null;

    }
}
