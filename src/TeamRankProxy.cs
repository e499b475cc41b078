/*
 * Drives a two-team scoreboard with five rows per side. OnInit wraps ten row objects in
 * TeamRankItemProxy instances. _item0 to _item4 go into LRankList, which is fed from blues, and
 * _item5 to _item9 go into RRankList, which is fed from reds. OnInit then zeroes both team totals
 * and calls OnOpen, which subscribes to two events. Action_FightShow carries a full
 * PsFightCountTeam snapshot that fills rows by position. Action_TeamRankUpdate carries a
 * GcRoomFightCountUpdate whose members are matched to rows by name.
 */
using UnityEngine;
using Protocol;
using FrameBase;

public class TeamRankProxy : BaseViewProxy
{
    private TeamRankView mTeamRankView;

    /// <summary>
    /// Both arrays are fixed at five slots. FightShow walks indices 0 to 4, so a team with more
    /// members shows only its first five.
    /// </summary>
    private TeamRankItemProxy[] LRankList = new TeamRankItemProxy[5];
    private TeamRankItemProxy[] RRankList = new TeamRankItemProxy[5];

    public TeamRankProxy()
    {
    }
    public override void OnInit(GameObject obj)
    {
        mView = new TeamRankView(obj);
        mTeamRankView = mView as TeamRankView;
        // The explicit index makes slot i the same position that FightShow later fills from member
        // i.
        AddToLRankList(mTeamRankView._item0, 0);
        AddToLRankList(mTeamRankView._item1, 1);
        AddToLRankList(mTeamRankView._item2, 2);
        AddToLRankList(mTeamRankView._item3, 3);
        AddToLRankList(mTeamRankView._item4, 4);
        AddToRRankList(mTeamRankView._item5, 0);
        AddToRRankList(mTeamRankView._item6, 1);
        AddToRRankList(mTeamRankView._item7, 2);
        AddToRRankList(mTeamRankView._item8, 3);
        AddToRRankList(mTeamRankView._item9, 4);

        // Both totals show "0" until the first snapshot or update arrives.
        mTeamRankView._ziselab.text = "0";
        mTeamRankView._hslab.text = "0";
        // This call is what subscribes the two event handlers. Without it the board never receives
        // any data.
        OnOpen();
    }
    /// <summary>
    /// Each row gets its own proxy, which is initialised at once so its labels are bound before
    /// data arrives. AddToRRankList does the same for the other side.
    /// </summary>
    private void AddToLRankList(GameObject obj, int index)
    {
        TeamRankItemProxy proxy = new TeamRankItemProxy();
        proxy.OnInit(obj);
        LRankList[index] = proxy;
    }
    private void AddToRRankList(GameObject obj, int index)
    {
        TeamRankItemProxy proxy = new TeamRankItemProxy();
        proxy.OnInit(obj);
        RRankList[index] = proxy;
    }
    /// <summary>
    /// Full refresh. For slot i, a team with more than i members fills and opens that row;
    /// otherwise the row is closed. Example: with 3 reds and 5 blues, right rows 0 to 2 open and
    /// rows 3 and 4 close, while all five left rows open. A closed row keeps its previous text.
    /// </summary>
    private void FightShow(object obj)
    {
        PsFightCountTeam Teamdata = obj as PsFightCountTeam;

        for (int i = 0; i < 5; i++)
        {
            if (Teamdata.reds.Count > i)
            {
                RRankList[i].SetRankData(Teamdata.reds[i]);
                RRankList[i].OnOpen();
            }
            else
            {
                RRankList[i].OnClose();
            }
            if (Teamdata.blues.Count > i)
            {
                LRankList[i].SetRankData(Teamdata.blues[i]);
                LRankList[i].OnOpen();
            }
            else
            {
                LRankList[i].OnClose();
            }
        }
        // _hslab always gets the red total and _ziselab the blue one. TeamFightMainProxy receives
        // true with the red count and false with the blue count.
        mTeamRankView._hslab.text = Teamdata.redKillCount.ToString();
        mTeamRankView._ziselab.text = Teamdata.blueKillCount.ToString();
        TeamFightMainProxy.Instance.SetTeamKill(true, Teamdata.redKillCount);
        TeamFightMainProxy.Instance.SetTeamKill(false, Teamdata.blueKillCount);
    }
    /// <summary>
    /// Partial update. A kill total of 0 leaves its label unchanged, so only non-zero totals are
    /// written.
    /// </summary>
    private void FightUpdate(object obj)
    {
        GcRoomFightCountUpdate data = obj as GcRoomFightCountUpdate;
        if (data.team.redKillCount != 0)
        {
            mTeamRankView._hslab.text = data.team.redKillCount.ToString();
        }
        if (data.team.blueKillCount != 0)
        {
            mTeamRankView._ziselab.text = data.team.blueKillCount.ToString();
        }
        // Members are matched to rows by name, not by position, using the Myname stored by an
        // earlier SetRankData. A member whose name no row holds updates no row. If two rows hold
        // the same name, both are updated.
        if (data.team.blues != null)
        {
            for (int i = 0; i < data.team.blues.Count; i++)
            {

                // The local player's entry is forwarded as Action_MyFightData whether or not any
                // row matched it.
                if (data.team.blues[i].roleInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
                {
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MyFightData, data.team.blues[i]);
                }
                for (int ii = 0; ii < LRankList.Length; ii++)
                {
                    if (LRankList[ii].Myname == data.team.blues[i].roleInfo.name)
                    {
                        LRankList[ii].SetRankData(data.team.blues[i]);
                    }
                }
            }
        }

        if (data.team.reds != null)
        {
            for (int i = 0; i < data.team.reds.Count; i++)
            {
                if (data.team.reds[i].roleInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
                {
                    Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_MyFightData, data.team.reds[i]);
                }
                for (int ii = 0; ii < RRankList.Length; ii++)
                {
                    if (RRankList[ii].Myname == data.team.reds[i].roleInfo.name)
                    {
                        RRankList[ii].SetRankData(data.team.reds[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// OnInit already calls this method. OnClose removes exactly these two handlers, so an event
    /// added here must also be removed there.
    /// </summary>
    public override void OnOpen()
    {
        
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TeamRankUpdate, FightUpdate);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_FightShow, FightShow);
        base.OnOpen();
    }

    public override void OnClose()
    {
        
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TeamRankUpdate, FightUpdate);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_FightShow, FightShow);
        base.OnClose();
    }

    /// <summary>
    /// Unsubscribes first so that no event reaches rows while they are being destroyed. It then
    /// destroys each row proxy and nulls both arrays, so FightShow and FightUpdate must not run
    /// afterwards.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        int length = LRankList.Length;
        for (int i = 0; i < length; i++)
        {
            LRankList[i].OnDestroy();
            LRankList[i] = null;
        }
        LRankList = null;
        int length1 = RRankList.Length;
        for (int i = 0; i < length; i++)
        {
            RRankList[i].OnDestroy();
            RRankList[i] = null;
        }
        RRankList = null;
        base.OnDestroy();
        mTeamRankView = null;
    }
}
