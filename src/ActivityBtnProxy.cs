using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// One activity button of the activity screen: its name, a red dot while one of its missions has
/// a reward to take, and a tap shows the activity.
/// </summary>
public class ActivityBtnProxy : BaseViewProxy
{
    private ActivityBtnView mActivityBtnView;
    private ActivityBtnViewData mActivityBtnViewData;
    private string mId = string.Empty;

    public override void OnInit(GameObject obj)
    {
        mView = new ActivityBtnView(obj);
        mActivityBtnView = mView as ActivityBtnView;
        mActivityBtnViewData = new ActivityBtnViewData();
        UIEventListener.Get(obj).onClick += OnClick;
    }

    /// <summary>null hides a spare button.</summary>
    public void SetData(PsActivity activity)
    {
        if (activity == null)
        {
            mId = string.Empty;
            OnClose();
            return;
        }
        OnOpen();
        mId = activity.activityId;
        mActivityBtnView._lab.text = Singleton<ActivityManager>.Instance.ByIDGetName(mId);
        bool red = false;
        string[] ids = (Singleton<ActivityManager>.Instance.ByIDGetMissonPre(mId) ?? string.Empty).Split(';');
        for (int i = 0; i < ids.Length; i++)
        {
            PsMission mission;
            if (GlobalMessageHandler.DicActivity.TryGetValue(ids[i], out mission) && mission.status == 1)
            {
                red = true;
            }
        }
        mActivityBtnView._red.SetActive(red);
    }

    /// <summary>Marks the button of the activity shown.</summary>
    public void SetBtn(string id)
    {
        if (id == mId)
        {
            mActivityBtnView._spr.spriteName = TextData.ShopBtnsecondDown;
        }
        else
        {
            mActivityBtnView._spr.spriteName = TextData.ShopBtnsecondUp;
        }
    }

    void OnClick(GameObject go)
    {
        if (mId != string.Empty && ActivityPanelProxy.Instance != null)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            ActivityPanelProxy.Instance.SetBtn(mId);
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mActivityBtnView = null;
        mActivityBtnViewData = null;
    }
}
