/*
 * Builds six day slots, a task list over _TastBG and three tabs that show one panel at a time.
 * Each open registers the message handlers and four event listeners, redraws the days from the
 * signReward setting and the signed count, and shows the sign-in tab; OnClose removes the handlers
 * and listeners again. Server answers arrive as events: a sign-in bumps the shared signed count
 * and flag, activity and box answers update the shared activity numbers, and each non-empty reward
 * list is shown in the pay pop panel. The tab red dots are recomputed from shared mission state on
 * each tab switch and answer.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Daily screen with three tabs: signing in (seven days of rewards from the "signReward" setting,
/// "id|count" per day; CgSignReward once a day), the daily tasks (QuesyProxy over _TastBG) and
/// growth missions.
/// </summary>
public class SignInProxy : BaseViewProxy
{
    public static SignInProxy Intance;
    private SignInView mSignInView;
    private SignInViewData mSignInViewData;
    private QuesyProxy mQuesy;
    private GoodsProxy[] mDays;
    /// <summary>
    /// A reused list that holds the single entry handed to the pop panel.
    /// </summary>
    private List<GetPayGoods> PopDes = new List<GetPayGoods>();

    public override void OnInit(GameObject obj)
    {
        mView = new SignInView(obj);
        mSignInView = mView as SignInView;
        mSignInViewData = new SignInViewData();
        // Days one to six use these slots; the seventh reward has its own icon and labels, filled
        // in SetSign.
        GameObject[] days = { mSignInView._item0, mSignInView._item1, mSignInView._item2, mSignInView._item3, mSignInView._item4, mSignInView._item5 };
        mDays = new GoodsProxy[days.Length];
        for (int i = 0; i < days.Length; i++)
        {
            mDays[i] = new GoodsProxy();
            mDays[i].OnInit(days[i]);
        }
        mQuesy = new QuesyProxy();
        mQuesy.OnInit(mSignInView._TastBG);
        UIEventListener.Get(mSignInView._ExitBtn).onClick += OnClickExit;
        UIEventListener.Get(mSignInView._SignBtn).onClick += OnClickSignTab;
        UIEventListener.Get(mSignInView._TastBtn).onClick += OnClickTastTab;
        UIEventListener.Get(mSignInView._GrowUpBtn).onClick += OnClickGrowUpTab;
        UIEventListener.Get(mSignInView._Signspr).onClick += OnClickSign;
        Intance = this;
        OnOpen();
    }

    public override void OnOpen()
    {
        // Registering here pairs with the removal in OnClose, so the handlers and listeners are
        // live only while the screen is open.
        mSignInViewData.RegistMessageHandler();
        EventManager events = Singleton<EventManager>.Instance;
        events.AddEventListener(GameEventDefine.Action_receiveSignRwa, ReceiveSign);
        events.AddEventListener(GameEventDefine.Action_ReceiveDayHyd, ReceiveDayHyd);
        events.AddEventListener(GameEventDefine.Action_ReceiveActivityBox, ReceiveActivityBox);
        events.AddEventListener(GameEventDefine.Action_UpdateMissSatae, UpdateMission);
        SetSign();
        ShowTab(0);
        base.OnOpen();
    }

    private void ShowTab(int tab)
    {
        mSignInView._SignBG.SetActive(tab == 0);
        // The task list has its own open and close, so it is driven here instead of being toggled
        // like the other two panels.
        if (tab == 1)
        {
            mQuesy.OnOpen();
        }
        else
        {
            mQuesy.OnClose();
        }
        mSignInView._GrowBG.SetActive(tab == 2);
        if (tab == 0)
        {
            mSignInView._BGName.text = "签到";
        }
        else if (tab == 1)
        {
            mSignInView._BGName.text = "日常";
        }
        else
        {
            mSignInView._BGName.text = "成长";
        }
        SetRed();
    }

    private void SetSign()
    {
        // The setting is split into days by ';' and each day holds 'id|count'; e.g. 'x|10;y|20'
        // gives day one item x with count 10.
        string[] rewards = Singleton<SettingManager>.Instance.GetValueByKey("signReward").Split(';');
        // CheckData is the number of days signed so far; slot i counts as signed when i is below
        // it, e.g. 3 marks the first three slots.
        int signed = GlobalMessageHandler.CheckData;
        for (int i = 0; i < mDays.Length; i++)
        {
            string reward = null;
            if (i < rewards.Length)
            {
                reward = rewards[i];
            }
            SetDay(mDays[i], reward, i < signed);
        }
        // The seventh reward is drawn only when the setting has at least seven days; a day with no
        // count leaves its amount label empty.
        if (rewards.Length > 6)
        {
            string[] seven = rewards[6].Split('|');
            ChectUpAltas.Intance.GetGoodTypeAltas(seven[0], mSignInView._OneSign7);
            mSignInView._SevenSignLab1.text = Singleton<GoodsDataManager>.Instance.GetGoodsName(seven[0]);
            if (seven.Length > 1)
            {
                mSignInView._SevenSignLab2.text = "X" + seven[1];
            }
            else
            {
                mSignInView._SevenSignLab2.text = string.Empty;
            }
        }
        // The seventh day shows as signed once seven or more days are signed.
        mSignInView._OneSigned7.SetActive(signed >= 7);
        if (GlobalMessageHandler.IsCheckData)
        {
            mSignInView._SignLab.text = "今日已签到(" + signed + "天)";
        }
        else
        {
            mSignInView._SignLab.text = "签到";
        }
        SetDayRed();
    }

    private void SetDay(GoodsProxy day, string reward, bool signed)
    {
        // A day with no reward in the setting hides its slot.
        if (string.IsNullOrEmpty(reward))
        {
            day.OnClose();
            return;
        }
        day.OnOpen();
        day.SetData(reward);
        if (signed)
        {
            // A signed day keeps what SetData drew, but its text becomes the item name and the
            // signed label.
            day.SetText(Singleton<GoodsDataManager>.Instance.GetGoodsName(reward.Split('|')[0]), "已签到");
        }
    }

    public void SetDayRed()
    {
        mSignInView._DayRed.SetActive(!GlobalMessageHandler.IsCheckData);
    }

    private void SetRed()
    {
        // The task tab's dot is on when today's activity reaches the amount LivenessManager gives
        // for RewardActivityData, or when any daily mission has status 1.
        bool hyd = GlobalMessageHandler.DayActivityData >= Singleton<LivenessManager>.Instance.GetOpneBoxNeed(GlobalMessageHandler.RewardActivityData);
        foreach (PsMission mission in GlobalMessageHandler.mPsMissionList)
        {
            if (mission.status == 1)
            {
                hyd = true;
            }
        }
        mSignInView._HydRed.SetActive(hyd);
        int grow = 0, growDone = 0;
        foreach (PsMission m in GlobalMessageHandler.DicGrowUp.Values)
        {
            grow++;
            if (m.status != 0)
            {
                growDone++;
            }
        }
        // The growth dot shows only when some but not all missions have a nonzero status; e.g. 2
        // done of 5 shows the dot and 2/5, while 0 of 5 or 5 of 5 hides it.
        mSignInView._GrowUpRed.SetActive(growDone > 0 && grow > 0 && growDone < grow);
        mSignInView._GrowUpLab.text = growDone + "/" + grow;
        mSignInView._DayHYDLab.text = GlobalMessageHandler.DayActivityData.ToString();
    }

    private void OnClickSign(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // A second sign-in on the same day is refused with the tip, and no request is sent.
        if (GlobalMessageHandler.IsCheckData)
        {
            TipsProxy.Instance.SetData(TextData.EveryDayTips);
            return;
        }
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgSignReward>((int)MessageId.CgSignReward);
    }

    private void ShowRewards(List<PsSimpleGoods> rewards)
    {
        if (rewards == null || rewards.Count == 0)
        {
            return;
        }
        PopDes.Clear();
        // The pop panel's first goods entry is reused: it is set to type 3 with these rewards and
        // shown as the only entry.
        PayPopPanelProxy.Instance.GetPopGoods0.Type = 3;
        PayPopPanelProxy.Instance.GetPopGoods0.mgoods = rewards;
        PopDes.Add(PayPopPanelProxy.Instance.GetPopGoods0);
        PayPopPanelProxy.Instance.SetSure(PopDes, null);
    }

    private void ReceiveSign(object obj)
    {
        GcSignReward sign = obj as GcSignReward;
        // A failed sign-in shows the same tip as signing twice and changes nothing.
        if (sign.errorCode != 0)
        {
            TipsProxy.Instance.SetData(TextData.EveryDayTips);
            return;
        }
        // On success the shared flag and count are updated here from the local values, so the
        // count rises by one per successful answer before the days are redrawn.
        GlobalMessageHandler.IsCheckData = true;
        GlobalMessageHandler.CheckData++;
        SetSign();
        ShowRewards(sign.rewards);
    }

    private void ReceiveDayHyd(object obj)
    {
        GcRewardActivity reward = obj as GcRewardActivity;
        if (reward.errorCode != 0)
        {
            return;
        }
        GlobalMessageHandler.DayActivityData = reward.dailyActivity;
        // The rewarded mission id is passed to AginSort; UpdateMission passes null instead.
        mQuesy.AginSort(reward.missionId);
        SetRed();
        ShowRewards(reward.rewards);
    }

    private void ReceiveActivityBox(object obj)
    {
        GcActivityRewardResult box = obj as GcActivityRewardResult;
        // The box button is unlocked before the error check, so a failed claim can be tried again.
        mQuesy.CanBtn = true;
        if (box.errorCode != 0)
        {
            return;
        }
        GlobalMessageHandler.RewardActivityData = box.rewardActivity;
        mQuesy.InitBox();
        SetRed();
        ShowRewards(box.rewards);
    }

    private void UpdateMission(object obj)
    {
        // The task list is re-sorted only while its panel is shown, but the dots are refreshed
        // either way.
        if (mSignInView._TastBG.activeSelf)
        {
            mQuesy.AginSort(null);
        }
        SetRed();
    }

    private void OnClickSignTab(GameObject go)
    {
        ShowTab(0);
    }

    private void OnClickTastTab(GameObject go)
    {
        ShowTab(1);
    }

    private void OnClickGrowUpTab(GameObject go)
    {
        ShowTab(2);
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_SignIn);
    }

    public override void OnClose()
    {
        // Undoes what OnOpen registered; the day slots and the task list stay built for the next
        // open.
        mSignInViewData.UnRegistMessageHandler();
        EventManager events = Singleton<EventManager>.Instance;
        events.RemoveEventListener(GameEventDefine.Action_receiveSignRwa, ReceiveSign);
        events.RemoveEventListener(GameEventDefine.Action_ReceiveDayHyd, ReceiveDayHyd);
        events.RemoveEventListener(GameEventDefine.Action_ReceiveActivityBox, ReceiveActivityBox);
        events.RemoveEventListener(GameEventDefine.Action_UpdateMissSatae, UpdateMission);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first so the handlers and listeners are removed before the task list is
        // destroyed and the references are cleared.
        OnClose();
        mQuesy.OnDestroy();
        base.OnDestroy();
        mSignInView = null;
        mSignInViewData = null;
        Intance = null;
    }
}
