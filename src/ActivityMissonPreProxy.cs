/*
 * Drives one mission row in the activity panel. OnInit wraps the four item slots in
 * ActivityGoodPreProxy instances and wires the go-finish and claim buttons. SetData then loads a
 * mission's rewards, target and claim state, and UpDataStutas refreshes only the state once an id
 * is set. Claim state is read from the static GlobalMessageHandler.DicActivity, keyed by mission
 * id.
 */
using Protocol;
using UnityEngine;
using FrameBase;

public class ActivityMissonPreProxy : BaseViewProxy
{
    private ActivityMissonPreView mActivityMissonPreView;
    private ActivityMissonPreViewData mActivityMissonPreViewData;
    /// <summary>
    /// Current mission id. SetData stores "null" when called without an id, and UpDataStutas then
    /// skips the refresh.
    /// </summary>
    private string id;

    /// <summary>
    /// Target UI id from MissionManager. Zero means the row has no go-finish jump.
    /// </summary>
    private float tar;

    public ActivityMissonPreProxy ()
	{
	}

    /// <summary>
    /// Fixed four reward slots. SetData writes rewards by index, so a mission may list at most
    /// four.
    /// </summary>
    ActivityGoodPreProxy[] goods = new ActivityGoodPreProxy[4];

    /// <summary>
    /// Description positions: UpPos when the go-finish button is shown, CenterPos when it is
    /// hidden.
    /// </summary>
    UnityEngine.Vector3 UpPos = new Vector3(895, -39, 0);
    UnityEngine.Vector3 CenterPos = new Vector3(895, -72, 0);
    public override void OnInit(GameObject obj)
    {
        base.mView = new ActivityMissonPreView(obj);
        mActivityMissonPreView = base.mView as ActivityMissonPreView;

        UIEventListener.Get(mActivityMissonPreView._gofinishbtn).onClick += OnFinish;
        UIEventListener.Get(mActivityMissonPreView._getbtn).onClick += OnClickGetBtn;
        InitItem(mActivityMissonPreView._item0, 0);
        InitItem(mActivityMissonPreView._item1, 1);
        InitItem(mActivityMissonPreView._item2, 2);
        InitItem(mActivityMissonPreView._item3, 3);
        
        OnOpen();
    }

    /// <summary>
    /// Does nothing while tar is zero, which matches the hidden button.
    /// </summary>
    void OnFinish(GameObject go)
    {
        if (tar != 0)
        {
            CommonUtil.OpenOtherUI((int)tar);
            UIManager.Instance.CloseUI(UI_SkinID.UI_Activity);
        }
    }

    void OnClickGetBtn(GameObject go)
    {
        AudioManager.Instance.PlayUIAudio("ButtonMusic");
        // Sends the claim request for the current id. The row updates only when UpDataStutas is
        // called later.
        NetMessageSendManager.Instance.DayActivityGetReward(id);
    }

    void InitItem(GameObject go, int index)
    {
        ActivityGoodPreProxy pro = new ActivityGoodPreProxy();
        pro.OnInit(go);
        goods[index] = pro;
    }

    void SetCloseGood()
    {
        for (int i = 0, max = goods.Length; i < max; i++)
        {
           goods[i].OnClose();
        }
    }

    /// <summary>
    /// All four slots are closed first, then only as many as there are rewards are reopened. A
    /// mission with two rewards therefore leaves slots 2 and 3 hidden.
    /// </summary>
    public void SetData(string Id = null)
    {
        if (Id == null)
        {
            id = "null";
        }
        else
        {
            id = Id;
            SetCloseGood();
            string[] temp = MissionManager.Instance.getRewards(id);
            for (int i = 0, max = temp.Length; i < max; i++)
            {
                goods[i].OnOpen();
                goods[i].SetData(temp[i]);
            }

            tar = MissionManager.Instance.GetTargetByID(id);
            if (tar == 0)
            {
                mActivityMissonPreView._des.transform.localPosition = CenterPos;
                mActivityMissonPreView._gofinishbtn.SetActive(false);
            }
            else
            {
                mActivityMissonPreView._des.transform.localPosition = UpPos;
                mActivityMissonPreView._gofinishbtn.SetActive(true);
            }

            SetStutas();
        }

    }

    /// <summary>
    /// Status 0 shows the description with progress: progress 3 and reach 10 give "(3/10)". Status
    /// 1 shows only the claim button, and 2 shows only _okbtn. Other values leave the widgets as
    /// they were. A mission missing from DicActivity shows the description with zero progress.
    /// </summary>
    void SetStutas()
    {
        if ( GlobalMessageHandler.DicActivity.ContainsKey(id) )
        {//已申请的活动
            int stutas = GlobalMessageHandler.DicActivity[id].status;
            if (stutas == 0)
            {
                mActivityMissonPreView._getbtn.SetActive(false);
                mActivityMissonPreView._okbtn.SetActive(false);
                mActivityMissonPreView._des.gameObject.SetActive(true);
                mActivityMissonPreView._des.text = MissionManager.Instance.GetDes(id) + "(" + GlobalMessageHandler.DicActivity[id].progress + "/" + MissionManager.Instance.GetReachNum(id) + ")";
            }
            else if (stutas == 1)
            {
                mActivityMissonPreView._getbtn.SetActive(true);
                mActivityMissonPreView._okbtn.SetActive(false);
                mActivityMissonPreView._des.gameObject.SetActive(false);
            }
            else if (stutas == 2)
            {
                mActivityMissonPreView._getbtn.SetActive(false);
                mActivityMissonPreView._okbtn.SetActive(true);
                mActivityMissonPreView._des.gameObject.SetActive(false);
            }
        }
        else
        {//没有申请
            mActivityMissonPreView._getbtn.SetActive(false);
            mActivityMissonPreView._okbtn.SetActive(false);
            mActivityMissonPreView._des.gameObject.SetActive(true);
            mActivityMissonPreView._des.text = MissionManager.Instance.GetDes(id) + "(0" + "/" + MissionManager.Instance.GetReachNum(id) + ")";
        }
    }

    public void UpDataStutas()
    {
        if (id == "null")
            return;

        SetStutas();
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
        // Slots are destroyed before the base teardown of this row's view.
        for (int i = 0, max = goods.Length; i < max; i++)
        {
            goods[i].OnDestroy();
            goods[i] = null;
        }
        base.OnDestroy();
      
        mActivityMissonPreView = null;
        mActivityMissonPreViewData = null;
    }
}
