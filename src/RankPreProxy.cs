using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// One rank row: place, head, name and the ranked value. Tapping it opens that role's information.
/// </summary>
public class RankPreProxy : BaseViewProxy
{
    UILabel _rank;
    UISprite _head;
    UILabel _name;
    UILabel _value;
    string RoleId;

    public override void OnInit(GameObject obj)
    {
        mView = new BaseScriptView(obj);
        _rank = mView._viewSkin.GetSingleProperty("_rank") as UILabel;
        _head = mView._viewSkin.GetSingleProperty("_head") as UISprite;
        _name = mView._viewSkin.GetSingleProperty("_name") as UILabel;
        _value = mView._viewSkin.GetSingleProperty("_value") as UILabel;
        UIEventListener.Get(obj).onClick = OnClickThis;
    }

    /// <summary>
    /// rank counts from 1; 0 or less shows the role as not ranked.
    /// </summary>
    public void SetData(PsRoleRankInfo info, int rank, RankData type)
    {
        RoleId = info.roleInfo.roleId;
        if (rank > 0)
        {
            _rank.text = rank.ToString();
        }
        else
        {
            _rank.text = "未上榜";
        }
        _name.text = info.roleInfo.name;
        _value.text = info.value.ToString();
        string[] face = (info.roleInfo.face ?? string.Empty).Split(',');
        _head.spriteName = Singleton<FaceManager>.Instance.GetIcon(face[0]);
    }

    void OnClickThis(GameObject go)
    {
        if (RoleId != null && RoleId != Singleton<PlayerInfoManager>.Instance.RoleId && EveryInfoPanelProxy.Instance != null)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            EveryInfoPanelProxy.Instance.SetData(RoleId);
        }
    }
}
