/*
 * Shows the team's member names for ShowTime seconds, then changes to the fight scene picked by
 * FightSceneBase._FightType. OnInit builds the view, gathers its ten name slots in order and opens
 * at once. OnOpen fills the slots from MatchingProxy's team info and registers EnterFight on the
 * time manager. EnterFight removes that same event before changing scene, and OnClose removes it
 * too, so closing the panel early takes the pending switch away with it.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Shown once the room is full: lists the team for a moment, then enters the fight scene of the
/// room type (the fight server's address is already in GameConfig).
/// </summary>
public class MatchingRunningViewProxy : BaseViewProxy
{
    /// <summary>
    /// The delay in seconds between filling the list and entering the fight scene.
    /// </summary>
    private const float ShowTime = 2f;
    private MatchingRunningViewView mRunView;
    private GameObject[] mItems;

    public override void OnInit(GameObject obj)
    {
        mView = new MatchingRunningViewView(obj);
        mRunView = mView as MatchingRunningViewView;
        mItems = new GameObject[] { mRunView._item0, mRunView._item1, mRunView._item2, mRunView._item3, mRunView._item4,
            mRunView._item5, mRunView._item6, mRunView._item7, mRunView._item8, mRunView._item9 };
        OnOpen();
    }

    public override void OnOpen()
    {
        PsTeamInfo team;
        if (MatchingProxy.Instance != null)
        {
            team = MatchingProxy.Instance.mTeamInfo;
        }
        else
        {
            team = null;
        }
        for (int i = 0; i < mItems.Length; i++)
        {
            // A slot shows only when there is a team and a member at its index. With three
            // members, slots 0 to 2 get names and 3 to 9 are hidden. With no MatchingProxy or no
            // team info, all ten are hidden.
            bool show = team != null && i < team.members.Count;
            mItems[i].SetActive(show);
            if (show)
            {
                // Each slot object must carry a UILabel on itself, because the name is written
                // straight to it.
                mItems[i].GetComponent<UILabel>().text = team.members[i].name;
            }
        }
        // One above the current pop-up depth, so the team list draws over whatever pop-up is
        // showing.
        mRunView._mypanel.depth = UIManager.Instance.GetShowPopUIDepth() + 1;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(ShowTime, EnterFight);
        base.OnOpen();
    }

    private void EnterFight()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(EnterFight);
        // MATCH and PUBG rooms each have their own scene. Every other room type loads BattleMap
        // with FightScene.
        if (FightSceneBase._FightType == PsRoomType.MATCH)
        {
            SingletonExtendMono<GameSceneManager>.Instance.EnterScene<MatchScene>("MatchScene");
        }
        else if (FightSceneBase._FightType == PsRoomType.PUBG)
        {
            SingletonExtendMono<GameSceneManager>.Instance.EnterScene<PubgScene>("PubgScene");
        }
        else
        {
            SingletonExtendMono<GameSceneManager>.Instance.EnterScene<FightScene>("BattleMap");
        }
    }

    public override void OnClose()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(EnterFight);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // Runs OnClose first so the timed event is removed even when the panel is destroyed
        // without being closed.
        OnClose();
        base.OnDestroy();
        mRunView = null;
    }
}
