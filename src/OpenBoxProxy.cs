/*
 * Shows the rewards from opening a box one at a time, in five preset item slots. OnInitData picks
 * the path. If any reward's goods type is 3, the get-goods panel opens first and this panel waits
 * for Action_BoxesShowNext, whose handler drops those rewards; otherwise it goes straight on.
 * Either way, SetPos lays the remaining rewards out in a centred row and a timer calls
 * UpDataGoods, which handles one reward per call and unlocks the close button after the last.
 * Data, V3pos, TwennGoodsAniNum and CanBtn carry the state between these steps.
 */
using UnityEngine;
using FrameBase;
using DG.Tweening;

public class OpenBoxProxy : BaseViewProxy
{

    private OpenBoxView mOpenBoxView;

    /// <summary>
    /// Five slot proxies, filled in OnInit from _item0 to _item4 and indexed by reward position.
    /// </summary>
    private LuckSpPreProxy[] mRewards;

    private OpenBoxInfo Data;

    /// <summary>
    /// Row positions sit 175 units apart at height 80: v30 is the centre, and each later pair steps
    /// 175 further out on either side.
    /// </summary>
    private Vector3[] V3pos = new Vector3[5];
    private Vector3 v30 = new Vector3(0, 80, 0);
    private Vector3 v31 = new Vector3(-175, 80, 0);
    private Vector3 v32 = new Vector3(175, 80, 0);
    private Vector3 v33 = new Vector3(-350, 80, 0);
    private Vector3 v34 = new Vector3(350, 80, 0);
    private Vector3 v35 = new Vector3(-525, 80, 0);
    private Vector3 v36 = new Vector3(525, 80, 0);
    private Vector3 v37 = new Vector3(-700, 80, 0);
    private Vector3 v38 = new Vector3(700, 80, 0);

    private bool mShowGetPanel;
    private int TwennGoodsAniNum;

    /// <summary>
    /// Becomes true only once every reward has been handled; until then, background clicks do not
    /// close the panel.
    /// </summary>
    private bool CanBtn;

    public OpenBoxProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new OpenBoxView(obj);
        mOpenBoxView = mView as OpenBoxView;
        float scale = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        int tHeight = Mathf.CeilToInt(Screen.height * scale);
        int tWidth = Mathf.CeilToInt(Screen.width * scale);
        mOpenBoxView._effectbg.height = tHeight;
        mOpenBoxView._effectbg.width = tWidth;
        mOpenBoxView._effectbg.transform.localScale = Vector3.one;
        // The slots must exist before OnOpen below, which calls OnClose on each of them.
        mRewards = new LuckSpPreProxy[5];
        OnInitItem(mOpenBoxView._item0, 0);
        OnInitItem(mOpenBoxView._item1, 1);
        OnInitItem(mOpenBoxView._item2, 2);
        OnInitItem(mOpenBoxView._item3, 3);
        OnInitItem(mOpenBoxView._item4, 4);
        UIEventListener.Get(mOpenBoxView._close.gameObject).onClick += OnClickThisbg;
        // This listener stays for the proxy's lifetime and is removed in OnDestroy.
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_BoxesShowNext, OnNext);
        OnOpen();
    }

    void OnClickThisbg(GameObject go)
    {
        if (CanBtn == true)
        {
            Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
            UIManager.Instance.CloseUI(UI_SkinID.UI_OpenBox);
        }

    }


    /// <summary>
    /// Instantiates an effect under data[0] at scale 540 and gives each child a UIEffectQueue tied
    /// to the widget in data[1]. Render offsets come from the integer entries of data: children 0
    /// and 2 take data[2], child 1 takes data[5], children 5 to 8 and 10 to 13 take data[3], and
    /// all others take data[4].
    /// </summary>
    void LoadEffect1(Object obj, params System.Object[] data)
    {
        Transform parent = data[0] as Transform;
        GameObject go = Object.Instantiate(obj) as GameObject;
        Transform tran = go.transform;
        tran.SetParent(parent.transform);
        tran.localPosition = CommonUtil.V3Zero;
        tran.localScale = new Vector3(540, 540, 540);
        int count = tran.childCount;
        Transform lTran = null;
        UIEffectQueue uieq;
        int index = (int)data[2];
        for (int i = 0; i < count; i++)
        {
            lTran = tran.GetChild(i);
            uieq = lTran.gameObject.AddComponent<UIEffectQueue>();
            uieq.basewidget = data[1] as GameObject;
            if(i == 2)
            {
                index = (int)data[2];
                uieq.rendererOffset = index;
            }

            else if (i == 0)
            {
                index = (int)data[2];
                uieq.rendererOffset = index;
            }
            else if (i == 1)
            {
                index = (int)data[5];
                uieq.rendererOffset = index;
            }
            else if (i == 5 || i == 6 || i == 7 || i == 8 || i == 10 || i == 11 || i == 12 || i == 13)
            {
                index = (int)data[3];
                uieq.rendererOffset = index;
            }
            else
            {
                index = (int)data[4];
                uieq.rendererOffset = index;
            }
        }
    }
    void OnInitItem(GameObject go, int index)
    {
        LuckSpPreProxy mSkillGO = new LuckSpPreProxy();
        mSkillGO.OnInit(go);
        mRewards[index] = mSkillGO;
    }

    public override void OnInitData(object obj)
    {
        // Scans for a reward whose goods type is 3; a single such reward is enough to route
        // through the get-goods panel.
        Data = (OpenBoxInfo)obj;
        int count = Data.reward.rewards.Count;
        Goods goods = null;
        mShowGetPanel = false;
        for (int i = 0; i < count; i++)
        {
            goods = Singleton<GoodsDataManager>.Instance.GetItem(Data.reward.rewards[i].metaId);
            if (goods != null && goods.type == 3)
            {
                mShowGetPanel = true;
                break;
            }
        }
        // Resets reveal progress and locks closing for this new set of rewards.
        TwennGoodsAniNum = 0;
        CanBtn = false;
        if (mShowGetPanel == true)
        {
            // LoadUIOver hands the full reward list to that panel once it has loaded.
            UIManager.Instance.ShowUI<GetGoodsPanelProxy>(UI_SkinID.UI_GetGoodsPanel, UIAnchorType.Center, false, false, LoadUIOver);
        }
        else
        {
            SetPos();
            TimeEventManger.Instance.AddTimeEvent(.1f, UpDataGoods, 0, false, false);
        }
    }

    /// <summary>
    /// Centres count items on the row. For example, 3 rewards get x = -350, 0, 350, and 4 get -525,
    /// -175, 175, 525. Counts outside 1 to 5 leave V3pos unchanged.
    /// </summary>
    void SetPos()
    {
        int count = Data.reward.rewards.Count;
        if (count == 1)
        {
            V3pos[0] = v30;
        }
        else if (count == 2)
        {
            V3pos[0] = v31;
            V3pos[1] = v32;
        }
        else if (count == 3)
        {
            V3pos[0] = v33;
            V3pos[1] = v30;
            V3pos[2] = v34;
        }
        else if (count == 4)
        {
            V3pos[0] = v35;
            V3pos[1] = v31;
            V3pos[2] = v32;
            V3pos[3] = v36;
        }
        else if (count == 5)
        {
            V3pos[0] = v37;
            V3pos[1] = v33;
            V3pos[2] = v30;
            V3pos[3] = v34;
            V3pos[4] = v38;
        }
    }
    void OnNext(System.Object obj)
    {
        int count = Data.reward.rewards.Count;
        Goods goods = null;
        mShowGetPanel = false;
        // Removes type-3 rewards in place; stepping i back after RemoveAt keeps the next entry
        // from being skipped.
        for (int i = 0; i < Data.reward.rewards.Count; i++)
        {
            goods = Singleton<GoodsDataManager>.Instance.GetItem(Data.reward.rewards[i].metaId);
            if (goods != null && goods.type == 3)
            {
                Data.reward.rewards.RemoveAt(i);
                i--;
            }
        }
        SetPos();
        TimeEventManger.Instance.AddTimeEvent(.1f, UpDataGoods, 0, false, false);
    }

    void LoadUIOver(UIInfo info)
    {
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_InitGetGoods, Data.reward.rewards);
    }

    /// <summary>
    /// Passes the first reward's id to the pop shop once it has loaded.
    /// </summary>
    void LoadOver(UIInfo ui)
    {
        PopShopProxy.Instance.SetGetIDData(Data.reward.rewards[0].metaId);
    }
    /// <summary>
    /// Each call handles the reward at TwennGoodsAniNum and advances the counter by one. During the
    /// OpenBox guide the slot is not filled: the guide may step on at step 10, and the pop shop
    /// opens instead. The counter advances in both cases.
    /// </summary>
    void UpDataGoods()
    {
        if (TwennGoodsAniNum < Data.reward.rewards.Count)
        {
            if (GuideProxy.Instance != null && GuideProxy.Instance.GetCurGuideType() == GuideType.OpenBox)
            {
                if (GuideProxy.Instance != null && GuideProxy.Instance.GuideCheckStep(GuideType.OpenBox, 10))
                {
                    GuideProxy.Instance.NextStep();
                }
                UIManager.Instance.ShowPopUI<PopShopProxy>(UI_SkinID.UI_PopShop, LoadOver);
            }
            else
            mRewards[TwennGoodsAniNum].SetData(Data.reward.rewards[TwennGoodsAniNum].metaId, Data.reward.rewards[TwennGoodsAniNum].count, V3pos[TwennGoodsAniNum]);
            TwennGoodsAniNum++;
        }
        // After the last reward, the close button unlocks, the timer is removed and the counter
        // resets for a later round.
        if (TwennGoodsAniNum >= Data.reward.rewards.Count)
        {
            CanBtn = true;
            TimeEventManger.Instance.RemoveTimeEvent(UpDataGoods);
            TwennGoodsAniNum = 0;
            bool tIsskin = false;
            for (int i = 0; i < Data.reward.rewards.Count; i++)
            {
                if(Singleton<GoodsDataManager>.Instance.GetGoodsType(Data.reward.rewards[i].metaId) == 1)
                {
                    tIsskin = true;
                    break;
                }
            }
        }
    }
    #region 面板相关操作
    public override void OnOpen()
    {
        // Calls OnClose on all five slots before the opening sound plays.
        for (int i = 0; i < mRewards.Length; i++)
        {
            mRewards[i].OnClose();
        }
        Singleton<AudioManager>.Instance.PlayAudio("BoxOpen");
        base.OnOpen();
    }
    public override void OnClose()
    {
        // Stops any pending reveal, then raises Action_BoxCloseUpData.
        TimeEventManger.Instance.RemoveTimeEvent(UpDataGoods);
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_BoxCloseUpData, null);
        base.OnClose();
    }
    public override void OnDestroy()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_BoxesShowNext, OnNext);
        // OnClose runs before the slots are destroyed, which stops the reveal timer first.
        this.OnClose();
        for (int i = mRewards.Length, j = 0; j < i; j++)
        {
            mRewards[j].OnDestroy();
            mRewards[j] = null;
        }
        mRewards = null;
        base.OnDestroy();
        mOpenBoxView = null;
    }
    #endregion
}
