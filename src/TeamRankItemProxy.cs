using UnityEngine;
using Protocol;
using FrameBase;

public class TeamRankItemProxy:BaseViewProxy
{
    private TeamRankItemView mTeamRankItemView;

    public string Myname;

    public TeamRankItemProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        mView = new TeamRankItemView(obj);
        mTeamRankItemView = mView as TeamRankItemView;
        OnOpen();
    }

    /// <summary>
    /// For the row's own player, zero counts leave the label as it was; a row given another player
    /// shows that player's counts, zeros too.
    /// </summary>
    public void SetRankData(PsFightCountMember data)
    {
        if (data.deathCount != 0 || Myname != data.roleInfo.name)
        {
            mTeamRankItemView._death.text = data.deathCount.ToString();
        }
        if (data.koCount != 0 || Myname != data.roleInfo.name)
        {
            mTeamRankItemView._kill.text = data.koCount.ToString();
        }
        mTeamRankItemView._name.text = data.roleInfo.name;
        // Myname is the key TeamRankProxy uses to match later updates to this row, so rows are
        // found by player name, not by role id.
        Myname = data.roleInfo.name;
        // Only the local player's row pushes its kill count to the main battle HUD.
        if (data.roleInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
        {//我
            TeamFightMainProxy.Instance.SetMyKill(data.koCount);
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
        mTeamRankItemView = null;
    }
}
