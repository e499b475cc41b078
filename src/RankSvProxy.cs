using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// The rank list: one row per entry, made from the hidden row template as needed, and the
/// player's own row.
/// </summary>
public class RankSvProxy : BaseViewProxy
{
    UIScrollView _scroll;
    UIGrid _grid;
    GameObject _item;
    RankPreProxy mSelf = new RankPreProxy();
    List<RankPreProxy> mPres = new List<RankPreProxy>();

    public override void OnInit(GameObject obj)
    {
        mView = new BaseScriptView(obj);
        _scroll = obj.GetComponent<UIScrollView>();
        _grid = mView._viewSkin.GetSingleProperty("_grid") as UIGrid;
        _item = mView._viewSkin.GetSingleProperty("_item") as GameObject;
        mSelf.OnInit(mView._viewSkin.GetSingleProperty("_self") as GameObject);
        mSelf.OnClose();
    }

    /// <summary>
    /// Shows the list in order, place i + 1 for entry i; fresh lists scroll back to the top.
    /// </summary>
    public void SetData(List<PsRoleRankInfo> list, RankData type, bool fresh)
    {
        for (int i = mPres.Count; i < list.Count; i++)
        {
            GameObject go = Object.Instantiate(_item) as GameObject;
            go.name = "item" + i;
            go.transform.SetParent(_grid.transform);
            go.transform.localScale = Vector3.one;
            RankPreProxy pre = new RankPreProxy();
            pre.OnInit(go);
            mPres.Add(pre);
        }
        for (int i = 0; i < mPres.Count; i++)
        {
            if (i < list.Count)
            {
                mPres[i].OnOpen();
                mPres[i].SetData(list[i], i + 1, type);
            }
            else
            {
                mPres[i].OnClose();
            }
        }
        _grid.Reposition();
        if (fresh)
        {
            _scroll.ResetPosition();
        }
    }

    /// <summary>
    /// The player's own row; rank is the 0-based place the server sent, below 0 when not ranked.
    /// </summary>
    public void SetSelftData(PsRoleRankInfo info, int rank, RankData type)
    {
        if (info == null || info.roleInfo == null)
        {
            SetSelftData();
            return;
        }
        mSelf.OnOpen();
        if (rank < 0)
        {
            mSelf.SetData(info, 0, type);
        }
        else
        {
            mSelf.SetData(info, rank + 1, type);
        }
    }

    public void SetSelftData()
    {
        PlayerInfoManager me = Singleton<PlayerInfoManager>.Instance;
        PsRoleRankInfo info = new PsRoleRankInfo();
        info.roleInfo = new PsRoleInfo();
        info.roleInfo.roleId = me.RoleId;
        info.roleInfo.name = me.Name;
        info.roleInfo.face = me.Face;
        mSelf.OnOpen();
        mSelf.SetData(info, 0, RankData.NONE);
    }

    public void CloseAllPre()
    {
        for (int i = 0; i < mPres.Count; i++)
        {
            mPres[i].OnClose();
        }
        mSelf.OnClose();
    }

    public override void OnDestroy()
    {
        mPres.Clear();
        mSelf = null;
        mView = null;
    }
}
