/*
 * Runs the fight's main screen and its optional parts. OnInit builds the view, publishes itself in
 * Instance, registers the view data's message handlers and creates the rank, mini map and item
 * parts only when their panels exist. Kill-count events feed SetFightDataInfo, and the view's
 * update delegate advances the fight clock each frame. OnDestroy undoes the registrations and
 * destroys the parts.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// The fight's main screen (team and single rooms): kills, the fight's time, and its parts: the
/// rank list, the mini map, the item notice, the damage numbers and the team fight's scoreboard.
/// Kill counts come with each death (GcRoomFightCountUpdate).
/// </summary>
public class TeamFightMainProxy : BaseViewProxy
{
    /// <summary>
    /// Set in OnInit; OnDestroy clears it only while it still points at this screen.
    /// </summary>
    public static TeamFightMainProxy Instance;

    /// <summary>Whether the player is still to be told the first time an own tower is hit.</summary>
    public bool NoticeTowerFight = true;

    private TeamFightMainView mMainView;
    private TeamFightMainViewData mData;
    private FightRankProxy mRank;
    private MiniMapProxy mMiniMap;
    private GetToolsProxy mTools;
    private float mTime;

    public override void OnInit(GameObject obj)
    {
        mView = new TeamFightMainView(obj);
        mMainView = mView as TeamFightMainView;
        Instance = this;
        mData = new TeamFightMainViewData();
        // The matching unregister is in OnDestroy.
        mData.RegistMessageHandler();
        if (mMainView._rankPanel != null)
        {
            mRank = new FightRankProxy();
            mRank.OnInit(mMainView._rankPanel);
        }
        if (mMainView._mapPanel != null)
        {
            mMiniMap = new MiniMapProxy();
            mMiniMap.OnInit(mMainView._mapPanel);
        }
        if (mMainView._GetItem != null)
        {
            mTools = new GetToolsProxy();
            mTools.OnInit(mMainView._GetItem);
        }
        if (mMainView._hudPanel != null && mMainView._killnum != null)
        {
            Singleton<HpHudManager>.Instance.SetRoot(mMainView._hudPanel.transform, mMainView._killnum);
        }
        if (mMainView._speed != null)
        {
            // Press and release each send the speed-up state, so holding the button keeps the
            // speed-up on.
            UIEventListener.Get(mMainView._speed.gameObject).onPress += OnPressSpeed;
        }
        if (mMainView._rankBtn != null)
        {
            // Plain assignment replaces any click handler already on the button.
            UIEventListener.Get(mMainView._rankBtn).onClick = OnClickRankBtn;
        }
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_TeamFightKillCount, UpdateKillCount);
        mView.SetUpdateDelegate(UpdateTime);
        OnOpen();
    }

    private void OnPressSpeed(GameObject go, bool pressed)
    {
        Singleton<SceneSnakeManager>.Instance.SendSpeedUp(pressed);
    }

    /// <summary>Opens the scoreboard, or closes it when open.</summary>
    private void OnClickRankBtn(GameObject go)
    {
        if (SingletonExtendMono<UIManager>.Instance.CheckUIOpenBySkinID(UI_SkinID.UI_TeamRank))
        {
            SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_TeamRank);
        }
        else
        {
            SingletonExtendMono<UIManager>.Instance.ShowPopUI<TeamRankProxy>(UI_SkinID.UI_TeamRank, TeamRankShown);
        }
    }

    /// <summary>The open scoreboard asks the fight for the room's counts (GcRoomFightShow fills it).</summary>
    private void TeamRankShown(UIInfo info)
    {
        // Sent on the fight socket of SceneSnakeManager, not the main connection.
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgRoomFightShow>(1125, Singleton<SceneSnakeManager>.Instance.mFightSocket);
    }

    private void UpdateKillCount(object obj)
    {
        GcRoomFightCountUpdate data = obj as GcRoomFightCountUpdate;
        SetFightDataInfo(data.team);
    }

    private void UpdateTime()
    {
        mTime += Time.deltaTime;
        if (mMainView._time != null)
        {
            // Minutes and seconds with two digits: 125.7 s gives 125 / 60 = 2 and 125 % 60 = 5,
            // shown as "02:05".
            mMainView._time.text = string.Format("{0:D2}:{1:D2}", (int)mTime / 60, (int)mTime % 60);
        }
    }

    public void SetFightDataInfo(PsFightCountTeam team)
    {
        SetTeamKill(true, team.redKillCount);
        SetTeamKill(false, team.blueKillCount);
        // Both camps' members are searched for the player's role id; when none matches, the
        // player's kill label keeps its old value.
        List<PsFightCountMember> all = new List<PsFightCountMember>(team.reds);
        all.AddRange(team.blues);
        foreach (PsFightCountMember m in all)
        {
            if (m.roleInfo != null && m.roleInfo.roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
            {
                SetMyKill(m.koCount);
            }
        }
    }

    public void SetMyKill(int count)
    {
        mMainView._KillLab.text = count.ToString();
    }

    /// <summary>red: the red camp's kills, else the blue camp's.</summary>
    public void SetTeamKill(bool red, int count)
    {
        if (red)
        {
            mMainView._hskillLab.text = count.ToString();
        }
        else
        {
            mMainView._zskillLab.text = count.ToString();
        }
    }

    public override void OnDestroy()
    {
        mData.UnRegistMessageHandler();
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_TeamFightKillCount, UpdateKillCount);
        if (mRank != null)
        {
            mRank.OnDestroy();
        }
        if (mMiniMap != null)
        {
            mMiniMap.OnDestroy();
        }
        if (mTools != null)
        {
            mTools.OnDestroy();
        }
        // A newer screen may already have taken Instance, so it is cleared only when it is still
        // this one.
        if (Instance == this)
        {
            Instance = null;
        }
        base.OnDestroy();
        mMainView = null;
    }
}
