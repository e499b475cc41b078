/*
 * Runs the last-snake-standing room screen. The start button asks the server to match and the
 * cancel button sends a cancel; server messages 1104, 1112 and 1128 then switch the matching panel
 * and its elapsed-time counter. On 1128 it stores the fight server's address in GameConfig and
 * shows the matching-running screen. OnOpen registers the handlers and the cancel event only while
 * mListening is false, and OnClose clears the flag, so repeated opens don't register twice. The
 * static Instance reaches the room until OnDestroy.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Last-snake-standing (PUBG) room: the player's one-man team starts matching (1104 answers it),
/// cancels (1112), and when the room is full (1128, the fight server's address) goes to the fight.
/// </summary>
public class EatChinkenProxy : BaseViewProxy, IMessageHandler
{
    public static EatChinkenProxy Instance;
    private EatChinkenView mEatView;
    private int mSeconds;
    private bool mListening;

    public override void OnInit(GameObject obj)
    {
        mView = new EatChinkenView(obj);
        mEatView = mView as EatChinkenView;
        float scale = UIManager.Instance.GetScalePre();
        // The background is sized to the screen in UI units, rounded up.
        mEatView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mEatView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        UIEventListener.Get(mEatView._exit).onClick += OnClickExit;
        UIEventListener.Get(mEatView._startBtn).onClick += OnClickStart;
        UIEventListener.Get(mEatView._cancelBtn).onClick += OnClickCancel;
        Instance = this;
        OnOpen();
    }

    public void SetByGame(bool open)
    {
        // Start shows only when the mode is open and no matching is running; the closed notice
        // shows when the mode is closed.
        mEatView._startBtn.SetActive(open && !mEatView._matchingPanel.activeSelf);
        mEatView._closeTip.SetActive(!open);
    }

    public void InitBackBattle()
    {
        SingletonExtendMono<UIManager>.Instance.ShowUI<MatchingRunningViewProxy>(UI_SkinID.UI_MatchRun, UIAnchorType.Center);
    }

    private void OnClickStart(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        Singleton<NetMessageSendManager>.Instance.SendMatching(PsRoomType.PUBG);
    }

    private void OnClickCancel(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgMatchCancel>(1141);
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // Leaving removes the player from their team on the server before the room closes.
        Singleton<NetMessageSendManager>.Instance.TeamMemberRemove(Singleton<PlayerInfoManager>.Instance.RoleId);
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_EatChicken);
    }

    private void SetMatching(bool matching)
    {
        // Any running counter is removed first, so a second start never adds a second one-second
        // timer.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime);
        mEatView._matchingPanel.SetActive(matching);
        mEatView._startBtn.SetActive(!matching && !mEatView._closeTip.activeSelf);
        if (matching)
        {
            mSeconds = 0;
            mEatView._timeLab.text = "00:00";
            SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, UpDataTime);
        }
    }

    private void UpDataTime()
    {
        mSeconds++;
        // Shows minutes and seconds, e.g. 125 seconds shows 02:05; past 99 minutes the minutes
        // take more digits.
        mEatView._timeLab.text = (mSeconds / 60).ToString("00") + ":" + (mSeconds % 60).ToString("00");
    }

    /// <summary>
    /// Listener for Action_CancelMatchingEat; its argument is not used.
    /// </summary>
    private void CancelMatching(object obj)
    {
        SetMatching(false);
    }

    public void RegistMessageHandler()
    {
        CommunicationCenter.Instance.RegistMessageHandler(1104, this);
        CommunicationCenter.Instance.RegistMessageHandler(1112, this);
        CommunicationCenter.Instance.RegistMessageHandler(1128, this);
    }

    public void UnRegistMessageHandler()
    {
        CommunicationCenter.Instance.UnRegistMessageHandler(1104, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1112, this);
        CommunicationCenter.Instance.UnRegistMessageHandler(1128, this);
    }

    public void HandleMessage(object message, int id)
    {
        if (id == 1104)
        {
            SetMatching(true);
        }
        else if (id == 1112)
        {
            SetMatching(false);
        }
        else if (id == 1128)
        {
            // The fight server's address is stored in GameConfig before the matching-running
            // screen is shown.
            GcRoomMatchSuccessChangeServer data = message as GcRoomMatchSuccessChangeServer;
            GameConfig.fightServerIp = data.serverIp;
            GameConfig.fightPort = data.serverPort;
            SetMatching(false);
            SingletonExtendMono<UIManager>.Instance.ShowUI<MatchingRunningViewProxy>(UI_SkinID.UI_MatchRun, UIAnchorType.Center);
        }
    }

    public override void OnOpen()
    {
        if (!mListening)
        {
            mListening = true;
            RegistMessageHandler();
            Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_CancelMatchingEat, CancelMatching);
            // The closed notice starts hidden, so SetMatching's start-button check sees an open
            // mode until SetByGame says otherwise.
            mEatView._closeTip.SetActive(false);
            SetMatching(false);
        }
        base.OnOpen();
    }

    public override void OnClose()
    {
        mListening = false;
        UnRegistMessageHandler();
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CancelMatchingEat, CancelMatching);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first, so the handlers, the listener and the timer are dropped before the
        // base teardown and before the fields are cleared.
        OnClose();
        base.OnDestroy();
        mEatView = null;
        Instance = null;
    }
}
