/*
 * Fills one daily task row from a mission and handles its button. SetData shows the description
 * and progress from MissionManager, looks up the mission's row for its "+" points, and sets the
 * button and done mark by status. The button sends a reward request only while the status is 1.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// One daily task row. Status 0: under way; 1: done, its reward may be taken (CgMissionReward, answered by GcRewardActivity);
/// 2: taken.
/// </summary>
public class TastPreProxy : BaseViewProxy
{
    private TastPreView mTastPreView;
    private PsMission mData;

    public override void OnInit(GameObject obj)
    {
        mView = new TastPreView(obj);
        mTastPreView = mView as TastPreView;
        UIEventListener.Get(mTastPreView._btn).onClick += OnClickBtn;
    }

    public void SetData(PsMission data)
    {
        mData = data;
        MissionManager missions = Singleton<MissionManager>.Instance;
        mTastPreView._des.text = missions.GetDes(data.missionId);
        // Progress reads as current over target, e.g. "3/5".
        mTastPreView._progress.text = data.progress + "/" + missions.GetReachNum(data.missionId);
        Mission row = null;
        // A linear search of the mission table; with no matching id the points label is left
        // blank.
        for (int i = 0; i < missions.mDatas.Count; i++)
        {
            if (missions.mDatas[i].id == data.missionId)
            {
                row = missions.mDatas[i];
                break;
            }
        }
        if (row != null)
        {
            mTastPreView._hyd.text = "+" + row.hyd;
        }
        else
        {
            mTastPreView._hyd.text = string.Empty;
        }
        // The button shows until the reward is taken, and the done mark only once it is.
        mTastPreView._btn.SetActive(data.status != 2);
        if (data.status == 1)
        {
            mTastPreView._btnLab.text = TextData.LingQu;
        }
        else
        {
            mTastPreView._btnLab.text = TextData.DayProgress;
        }
        mTastPreView._done.SetActive(data.status == 2);
    }

    private void OnClickBtn(GameObject go)
    {
        // Taps are ignored before data arrives and for any status but 1.
        if (mData == null || mData.status != 1)
        {
            return;
        }
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        Singleton<NetMessageSendManager>.Instance.DayActivityGetReward(mData.missionId);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mTastPreView = null;
    }
}
