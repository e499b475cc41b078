/*
 * Drives the quest panel that lists missions and shows the daily activity bar with four reward
 * boxes. OnInit binds the view, collects the four box sprites and effect holders, hooks their
 * clicks, wraps five row objects as TastPreProxy items and then calls OnOpen. OnOpen rebuilds the
 * sorted mission list, sizes the progress bar and sets each box's sprite and effect from
 * GlobalMessageHandler's DayActivityData and RewardActivityData. A box click sends a reward
 * request only when the box is the next unclaimed one and enough activity has been earned.
 * AginSort is the refresh path after a mission is claimed, and it animates the bar through a timed
 * event.
 */
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using DG.Tweening;
using Communication;
using Protocol;
using SDK;

public class QuesyProxy : BaseViewProxy
{
    private QuesyView mQuesyView;
    private QuesyViewData mQuesyViewData;
    /// <summary>
    /// Assigned in OnInit to the same list object held by GlobalMessageHandler, so status changes
    /// made in AginSort are seen there too.
    /// </summary>
    private List <PsMission> mPsMissionList = new List<PsMission>();
    /// <summary>
    /// Rebuilt on each ChangeStateActivity call in display order and handed to the task wrap.
    /// </summary>
    private List<PsMission> mPsMissionListSort = new List<PsMission>();
    /// <summary>
    /// Row proxies created once in OnInit and reused by the task wrap; they are destroyed in
    /// OnDestroy.
    /// </summary>
    private List<TastPreProxy> tastpres = new List<TastPreProxy>();
    /// <summary>
    /// Entries 0 to 3 are boxes 1 to 4, and entry k-1 pairs with threshold entry k of
    /// LivenessManager's GetOpneBoxNeed array.
    /// </summary>
    private UISprite[] ActivityBox;
    private Transform[] ActivityBoxEffect;
    /// <summary>
    /// Cleared when a reward request goes out so repeat clicks show the busy tip; OnOpen sets it
    /// back to true.
    /// </summary>
    public bool CanBtn;
    public QuesyProxy() { }

    public override void OnInit(GameObject obj)
    {
        mView = new QuesyView(obj);
        mQuesyView = mView as QuesyView;
        ActivityBox = new UISprite[4];
        ActivityBoxEffect = new Transform[4];
        ActivityBox[0] = mQuesyView._HydBox1;
        ActivityBox[1] = mQuesyView._HydBox2;
        ActivityBox[2] = mQuesyView._HydBox3;
        ActivityBox[3] = mQuesyView._HydBox4;
        ActivityBoxEffect[0] = mQuesyView._HydEffect1;
        ActivityBoxEffect[1] = mQuesyView._HydEffect2;
        ActivityBoxEffect[2] = mQuesyView._HydEffect3;
        ActivityBoxEffect[3] = mQuesyView._HydEffect4;
        // All four boxes share the same checks and differ only in which threshold entry they read.
        UIEventListener.Get(mQuesyView._HydBox1.gameObject).onClick += OnClickHydBox1;
        UIEventListener.Get(mQuesyView._HydBox2.gameObject).onClick += OnClickHydBox2;
        UIEventListener.Get(mQuesyView._HydBox3.gameObject).onClick += OnClickHydBox3;
        UIEventListener.Get(mQuesyView._HydBox4.gameObject).onClick += OnClickHydBox4;
        // Rows must exist before OnOpen runs, because ChangeStateActivity passes tastpres to the
        // task wrap.
        mPsMissionList = GlobalMessageHandler.mPsMissionList;
        AddItem(mQuesyView._Item0);
        AddItem(mQuesyView._Item1);
        AddItem(mQuesyView._Item2);
        AddItem(mQuesyView._Item3);
        AddItem(mQuesyView._Item4);
        OnOpen();
    }
    private void OnClickHydBox1(GameObject go)
    {
        // Box 1 reads threshold entry 1, not 0; entry 0 only serves as the claimed value that
        // makes box 1 the next claimable box in JudgeNowHaveBtn.
        int BoxNum = Singleton<LivenessManager>.Instance.GetOpneBoxNeed()[1];
        if (!CanBtn)
        {
            TipsProxy.Instance.SetData(TextData.Busy);
            return;
        }
        // Both tests must pass, so boxes are claimed strictly in order: enough activity alone is
        // not enough if an earlier box is still unclaimed.
        if (GlobalMessageHandler.DayActivityData >= BoxNum && BoxNum == JudgeNowHaveBtn(GlobalMessageHandler.RewardActivityData))
        {
            // Locks further clicks until the panel is opened again or CanBtn is reset elsewhere.
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgActivityReward>((int)MessageId.CgActivityReward, false);
        }
    }

    private void OnClickHydBox2(GameObject go)
    {
        int BoxNum = Singleton<LivenessManager>.Instance.GetOpneBoxNeed()[2];
        if (!CanBtn)
        {
            TipsProxy.Instance.SetData(TextData.Busy);
            return;
        }
        if (GlobalMessageHandler.DayActivityData >= BoxNum && BoxNum == JudgeNowHaveBtn(GlobalMessageHandler.RewardActivityData))
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgActivityReward>((int)MessageId.CgActivityReward, false);
        }
    }

    private void OnClickHydBox3(GameObject go)
    {
        int BoxNum = Singleton<LivenessManager>.Instance.GetOpneBoxNeed()[3];
        if (!CanBtn)
        {
            TipsProxy.Instance.SetData(TextData.Busy);
            return;
        }
        if (GlobalMessageHandler.DayActivityData >= BoxNum && BoxNum == JudgeNowHaveBtn(GlobalMessageHandler.RewardActivityData))
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgActivityReward>((int)MessageId.CgActivityReward, false);
        }
    }

    private void OnClickHydBox4(GameObject go)
    {
        int BoxNum = Singleton<LivenessManager>.Instance.GetOpneBoxNeed()[4];
        if (!CanBtn)
        {
            TipsProxy.Instance.SetData(TextData.Busy);
            return;
        }
        if (GlobalMessageHandler.DayActivityData >= BoxNum && BoxNum == JudgeNowHaveBtn(GlobalMessageHandler.RewardActivityData))
        {
            CanBtn = false;
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgActivityReward>((int)MessageId.CgActivityReward, false);
        }
    }

    /// <summary>
    /// Looks up the last claimed threshold and returns the one after it, which is the only
    /// threshold a click may claim. With thresholds {0, 20, 40, 60, 80} and 20 claimed it returns
    /// 40, so only box 2 qualifies. It returns 0 when the claimed value is the last entry or
    /// matches no entry.
    /// </summary>
    private int JudgeNowHaveBtn(int NowHaveActive)
    {
        int BoxNum = Singleton<LivenessManager>.Instance.GetOpneBoxNeed().Length;
        int[] Numbox = Singleton<LivenessManager>.Instance.GetOpneBoxNeed();
        for (int i = 0; i < BoxNum; i++)
        {
            if (NowHaveActive == Numbox[i])
            {
                if (i == BoxNum - 1)
                    return 0;
                else
                    return Numbox[i + 1];
            }
        }
        return 0;
    }
    /// <summary>
    /// Sets each box's open or closed sprite, then starts or stops its glow effect and rotation
    /// tween.
    /// </summary>
    public void InitBox()
    {
        int BoxNum = Singleton<LivenessManager>.Instance.GetOpneBoxNeed().Length;
        int[] Numbox = Singleton<LivenessManager>.Instance.GetOpneBoxNeed();
        // Only the entry equal to RewardActivityData changes sprites. If it is entry i, boxes 0 to
        // i-1 show opened and boxes i to 3 show closed. With the claimed value at entry 2, boxes 1
        // and 2 are open and boxes 3 and 4 are closed. If no entry matches, the sprites are left
        // as they were.
        for (int i = 0; i < BoxNum; i++)
        {
            if (GlobalMessageHandler.RewardActivityData == Numbox[i])
            {
                for (int j = 0; j < i; j++)
                {
                    if (j == 0)
                        ActivityBox[j].spriteName = Singleton<LivenessManager>.Instance.GetBoxOpenStateSpr(Numbox[j + 1]);
                    else if (j == 1)
                        ActivityBox[j].spriteName = Singleton<LivenessManager>.Instance.GetBoxOpenStateSpr(Numbox[j + 1]);
                    else if (j == 2)
                        ActivityBox[j].spriteName = Singleton<LivenessManager>.Instance.GetBoxOpenStateSpr(Numbox[j + 1]);
                    else if (j == 3)
                        ActivityBox[j].spriteName = Singleton<LivenessManager>.Instance.GetBoxOpenStateSpr(Numbox[j + 1]);
                }
                for (int j = i; j < ActivityBox.Length; j++)
                {
                    if (j == 0)
                        ActivityBox[j].spriteName = Singleton<LivenessManager>.Instance.GetBoxCloseStateSpr(Numbox[j + 1]);
                    else if (j == 1)
                        ActivityBox[j].spriteName = Singleton<LivenessManager>.Instance.GetBoxCloseStateSpr(Numbox[j + 1]);
                    else if (j == 2)
                        ActivityBox[j].spriteName = Singleton<LivenessManager>.Instance.GetBoxCloseStateSpr(Numbox[j + 1]);
                    else if (j == 3)
                        ActivityBox[j].spriteName = Singleton<LivenessManager>.Instance.GetBoxCloseStateSpr(Numbox[j + 1]);
                }
            }
        }
        // Starts at 1 because box i-1 uses threshold i. A zero DayActivityData skips every effect
        // change.
        for (int i = 1; i < BoxNum; i++)
        {
            if (GlobalMessageHandler.DayActivityData == 0)
                break;
            if (GlobalMessageHandler.DayActivityData >= Numbox[i])
            {
                // Earned but not yet claimed: the box glows and rotates.
                if (GlobalMessageHandler.RewardActivityData < Numbox[i])
                {
                    // A holder with fewer than two children is taken not to hold the loaded effect
                    // yet, so the effect is not loaded twice.
                    if (ActivityBoxEffect[i - 1].childCount < 2)
                    {
                        // The extra arguments reach LoadEffect1 as data: the holder to parent
                        // under, the box object as base widget, and -1 as renderer offset.
                        ResourceManager.Instance.LoadEffect("100000015", LoadType.Type_UnFightEffect, LoadEffect1, TextData.Asset_Prefab, ActivityBoxEffect[i - 1], ActivityBox[i - 1].gameObject, -1);
                        ActivityBox[i - 1].gameObject.GetComponent<TweenRotation>().PlayForward();
                    }
                }
                else
                {
                    // Claimed: stops the tween, resets rotation and hides the loaded effect clone
                    // if one is present.
                    ActivityBox[i - 1].gameObject.GetComponent<TweenRotation>().enabled = false;
                    ActivityBox[i - 1].gameObject.transform.rotation = Quaternion.Euler(Vector3.zero);
                    if (ActivityBoxEffect[i - 1].childCount > 1)
                        ActivityBoxEffect[i - 1].Find("100000015(Clone)").gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Callback for the loaded effect. It parents the effect under the holder in data[0] with zero
    /// local position and unit scale. It then shrinks each direct child to 0.3 and adds a
    /// UIEffectQueue tied to the widget in data[1] and the offset in data[2].
    /// </summary>
    private void LoadEffect1(UnityEngine.GameObject obj, params object[] data)
    {
        UnityEngine.Transform parent = data[0] as UnityEngine.Transform;
        UnityEngine.Transform trans = obj.transform;
        trans.SetParent(parent.transform);
        trans.localPosition = CommonUtil.V3Zero;
        trans.localScale = UnityEngine.Vector3.one;
        int length = trans.childCount;
        for (int i = 0; i < length; i++)
        {
            Transform tr1 = trans.GetChild(i);
            tr1.localScale = new Vector3(0.3f,0.3f,0.3f);
            UIEffectQueue queue = tr1.gameObject.AddComponent<UIEffectQueue>();
            GameObject basewidget = data[1] as GameObject;

            int rendererOffset = (int)data[2];
            queue.basewidget = basewidget.gameObject;
            queue.rendererOffset = rendererOffset;
        }
    }
    private void SetHyd()
    {
        // The bar's full width is 965. It is scaled by the ratio of today's activity to the total,
        // and the cast drops any fraction, so a ratio of 0.5 gives 482.
        mQuesyView._HydProgress.width = (int)((GlobalMessageHandler.DayActivityData / Singleton<MissionManager>.Instance.GetAllHyd()) * (965));
        SetProgressSpr(mQuesyView._HydProgress.width);
        mQuesyView._HydValueLab.text = GlobalMessageHandler.DayActivityData + "";
        InitBox();
    }

    /// <summary>
    /// Lights the four markers by quarter of the background width. With a background of 965, a
    /// quarter is 241 in integer math, so 482 lights two markers and 723 lights three. All four
    /// light only on an exact full width, and negative widths change nothing.
    /// </summary>
    private void SetProgressSpr(int width)
    {
        if(width==mQuesyView._HydProgressbg.width)
        {
            mQuesyView._hydSpr1.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr2.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr3.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr4.spriteName = TextData.SignHydLv;
        }else if(width>=mQuesyView._HydProgressbg.width/4*3)
        {
            mQuesyView._hydSpr1.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr2.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr3.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr4.spriteName = TextData.SignHydHui;
        }else if(width>=mQuesyView._HydProgressbg.width/4*2)
        {
            mQuesyView._hydSpr1.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr2.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr3.spriteName = TextData.SignHydHui;
            mQuesyView._hydSpr4.spriteName = TextData.SignHydHui;
        }else if(width>=mQuesyView._HydProgressbg.width/4)
        {
            mQuesyView._hydSpr1.spriteName = TextData.SignHydLv;
            mQuesyView._hydSpr2.spriteName = TextData.SignHydHui;
            mQuesyView._hydSpr3.spriteName = TextData.SignHydHui;
            mQuesyView._hydSpr4.spriteName = TextData.SignHydHui;
        }else if(width>=0)
        {
            mQuesyView._hydSpr1.spriteName = TextData.SignHydHui;
            mQuesyView._hydSpr2.spriteName = TextData.SignHydHui;
            mQuesyView._hydSpr3.spriteName = TextData.SignHydHui;
            mQuesyView._hydSpr4.spriteName = TextData.SignHydHui;
        }
    }
    /// <summary>
    /// Orders missions with status 1 first, then status 0, then status 2. Separate passes keep the
    /// list order inside each group, and any other status is left out.
    /// </summary>
    private void ChangeStateActivity()
    {
        // The list is never null after construction, so this only empties it before the refill.
        if(mPsMissionListSort!=null)
        {
            mPsMissionListSort.Clear();
        }
        for(int i=0;i<mPsMissionList.Count;i++)
        {
            if(mPsMissionList[i].status==1)
            {
                mPsMissionListSort.Add(mPsMissionList[i]);
            }
        }
        for (int i = 0; i < mPsMissionList.Count; i++)
        {
            if (mPsMissionList[i].status==0)
            {
                mPsMissionListSort.Add(mPsMissionList[i]);
            }
        }
        for (int i = 0; i < mPsMissionList.Count; i++)
        {
            if (mPsMissionList[i].status == 2)
            {
                mPsMissionListSort.Add(mPsMissionList[i]);
            }
        }
        mQuesyView._TaskWrap.SetData(mPsMissionListSort, tastpres);
        // Turning the wrap off and on again makes Unity run its disable and enable handling, so
        // the new data is shown.
        mQuesyView._TaskWrap.enabled = false;
        
        mQuesyView._TaskWrap.enabled = true;

    }
    private void AddItem(GameObject obj)
    {
        TastPreProxy tasgo = new TastPreProxy();
        tasgo.OnInit(obj);
        tastpres.Add(tasgo);
    }
    /// <summary>
    /// Refreshes after a mission is claimed. It marks the clicked mission as status 2 so the next
    /// sort moves it to the bottom, then redraws boxes and schedules the bar animation. A null id
    /// only re-sorts.
    /// </summary>
    public void AginSort(string ClickMissionId)
    {
        // UpDataHydProgeress removes its own time event once the bar settles, so it keeps being
        // called until then.
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.1f, UpDataHydProgeress, 0, false, false);
        if(ClickMissionId!=null)
        {
            for(int i=0;i<mPsMissionList.Count;i++)
            {
                if(mPsMissionList[i].missionId==ClickMissionId)
                {
                    mPsMissionList[i].status = 2;
                }
            }
        }
        ChangeStateActivity();
        InitBox();
    }
    /// <summary>
    /// Moves the width 20% of the way to the target on each call. From 0 toward 482 it goes to 96,
    /// then 173, and so on. Within 10 pixels it snaps to the target and removes itself, which also
    /// covers the case where the int cast makes steps under one pixel stall short of the target.
    /// </summary>
    private void UpDataHydProgeress()
    {
        mQuesyView._HydProgress.width = (int)Mathf.Lerp(mQuesyView._HydProgress.width, (GlobalMessageHandler.DayActivityData / Singleton<MissionManager>.Instance.GetAllHyd()) * 965, 0.2f);
        mQuesyView._HydValueLab.text = GlobalMessageHandler.DayActivityData + "";
        if (Mathf.Abs(mQuesyView._HydProgress.width - ((int)((GlobalMessageHandler.DayActivityData / Singleton<MissionManager>.Instance.GetAllHyd()) * (965)))) < 10)
        {
            mQuesyView._HydProgress.width = (int)((GlobalMessageHandler.DayActivityData / Singleton<MissionManager>.Instance.GetAllHyd()) * (965));
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataHydProgeress, false);
        }
        SetProgressSpr(mQuesyView._HydProgress.width);
    }
    /// <summary>
    /// Runs from OnInit and on each reopen, resetting the click lock and redrawing labels, list,
    /// bar and boxes.
    /// </summary>
    public override void OnOpen()
    {
        CanBtn = true;
        mQuesyView._BoxLab1.text = Singleton<LivenessManager>.Instance.GetOpneBoxNum(1) + "";
        mQuesyView._BoxLab2.text = Singleton<LivenessManager>.Instance.GetOpneBoxNum(2)+"";
        mQuesyView._BoxLab3.text = Singleton<LivenessManager>.Instance.GetOpneBoxNum(3) + "";
        mQuesyView._BoxLab4.text = Singleton<LivenessManager>.Instance.GetOpneBoxNum(4) + "";
        ChangeStateActivity(); 
        SetHyd();
        mQuesyView._ScrollViewPanel.ResetPosition();

        base.OnOpen();
    }
    /// <summary>
    /// Stops the bar animation so it does not keep running against a closed view.
    /// </summary>
    public override void OnClose()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataHydProgeress, false);
        base.OnClose();
    }
    /// <summary>
    /// OnClose runs first so the time event is removed before the item proxies and view are
    /// released.
    /// </summary>
    public override void OnDestroy()
    {
        OnClose();
        int count = tastpres.Count;
        for (int i = 0; i < count; i++)
        {
            tastpres[i].OnDestroy();
            tastpres[i] = null;
        }
        tastpres = null;
        base.OnDestroy();
        mQuesyView = null;
        mQuesyViewData = null;
    }
}
