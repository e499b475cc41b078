/*
 * Runs a shared popup that shows a reward box in one of two modes: a level-up reward that drops in
 * and spins, or a final-game item that grows out of a given screen position. OnInit publishes the
 * proxy through the static Instance and then closes it, so callers reach it through Instance.
 * Three effects load asynchronously, and showing waits on the glow effect. SetBoxShow and
 * SetFinalBoxShow therefore record their request, and LoadBtnCenter2 replays it once loading ends.
 * OnOpen starts the entrance tweens and the confirm button starts the exit tween, after which
 * MidCloseDele runs the callback, notifies the final view and closes.
 */
using System;
using UnityEngine;
using FrameBase;
public class PopGoodsShowProxy : BaseViewProxy
{
    private PopGoodsShowView mPopGoodsShowView;
    private PopGoodsShowViewData mPopGoodsShowViewData;
    private TweenRotation BoxRota;
    private System.Action ClickLeft;
    private System.Action ClickRight;
    private System.Action ClickMid;
    public static PopGoodsShowProxy Instance;
    private Vector3 BoxPosTarget;
    private Vector3 MenuBoxPos;
    private GameObject EcptomaBox;
    private GameObject GoBoxs;
    private GameObject GroryLightBoxs;
    /// <summary>
    /// LV, AC, BoxID and BoxPos hold the last request so it can be replayed once the effects finish
    /// loading.
    /// </summary>
    private int LV;
    private string BoxID = string.Empty;
    private Vector3 BoxPos = Vector3.zero;
    private System.Action AC;
    /// <summary>
    /// Set once the glow effect has loaded; until then, show requests are only recorded.
    /// </summary>
    private bool EffectOK;
    private Vector3 fromPos;
    /// <summary>
    /// Local position the final-mode box came from; OnOpen computes it and the exit tween moves
    /// back to it.
    /// </summary>
    private Vector3 BoxToPos;
    private bool IsLVUp;
    private bool ShowRequested;
    public PopGoodsShowProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new PopGoodsShowView(obj);
        mPopGoodsShowView = mView as PopGoodsShowView;
        float scale = UIManager.Instance.GetScalePre();
        // Stretches the background to cover the screen in UI units.
        mPopGoodsShowView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mPopGoodsShowView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        mPopGoodsShowView._bg.transform.localScale = Vector3.one;
        BoxRota = mPopGoodsShowView._box.gameObject.GetComponent<TweenRotation>();
        UIEventListener.Get(mPopGoodsShowView._SureBtn).onClick += OnClickMidBtn;
        ResourceManager.Instance.LoadEffectInsert("100000015", LoadType.Type_UnFightEffect, LoadBtnCenter2, TextData.Asset_Prefab, mPopGoodsShowView._box.transform, -1);
        ResourceManager.Instance.LoadEffect("Q_Effect073", LoadType.Type_UnFightEffect, LoadBtnCenter, TextData.Asset_Prefab, mPopGoodsShowView._BoxT.transform, 1);
        ResourceManager.Instance.LoadEffect("Q_Effect072", LoadType.Type_UnFightEffect, LoadBtnCenter1, TextData.Asset_Prefab, mPopGoodsShowView._BoxT.transform, mPopGoodsShowView._box.gameObject, -1, 1);
        Instance = this;
        // Centre point for the box; MenuBoxPos is where a level-up box flies on exit.
        BoxPosTarget = new Vector3(-15, 15f, 0);
        MenuBoxPos = new Vector3(740, -480, 0);
        EffectOK = false;
        // The popup stays hidden until a show request arrives.
        OnClose();
    }

    private void LoadBtnCenter2(GameObject obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GroryLightBoxs = obj;
        Transform tr = obj.transform;
        tr.SetParent(parent.transform);
        tr.localPosition = CommonUtil.V3Zero;
        tr.localScale = Vector3.one;
        int count = tr.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform tr1 = tr.GetChild(i);
            UIEffectQueue effect = tr1.gameObject.AddComponent<UIEffectQueue>();
            effect.basewidget = parent.gameObject;
            // data[1] is the single render offset given at load, -1 here, and it is applied to
            // every child.
            int openffset = (int)data[1];
            effect.rendererOffset = openffset;
        }
        GroryLightBoxs.SetActive(false);
        EffectOK = true;
        // A request made before loading finished is replayed now, in whichever mode it last asked
        // for.
        if (ShowRequested && IsLVUp)
        {
            SetBoxShow(LV, AC);
        }
        else if (ShowRequested)
        {
            // Replays the last final-box request.
            SetFinalBoxShow(BoxID, BoxPos);
        }
    }

    private void LoadBtnCenter1(GameObject obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        GoBoxs = obj;
        Transform tr = obj.transform;
        tr.SetParent(parent.transform);
        tr.localPosition = CommonUtil.V3Zero;
        tr.localScale = Vector3.one;
        int count = tr.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform tr1 = tr.GetChild(i);
            // Children 0 and 4 take data[3] and the rest take data[2], so with the load arguments
            // they get 1 and -1, all relative to the box widget.
            if (i == 0 || i == 4)
            {
                UIEffectQueue effect = tr1.gameObject.AddComponent<UIEffectQueue>();
                GameObject obj1 = data[1] as GameObject;
                effect.basewidget = obj1;
                int openffset = (int)data[3];
                effect.rendererOffset = openffset;
            }
            else
            {
                UIEffectQueue effect = tr1.gameObject.AddComponent<UIEffectQueue>();
                GameObject obj1 = data[1] as GameObject;
                effect.basewidget = obj1;
                int openffset = (int)data[2];
                effect.rendererOffset = openffset;
            }
        }
        GoBoxs.SetActive(false);
    }

    private void LoadBtnCenter(GameObject obj, params object[] data)
    {
        Transform parent = data[0] as Transform;
        EcptomaBox = obj;
        Transform tr = obj.transform;
        tr.SetParent(parent.transform);
        tr.localPosition = CommonUtil.V3Zero;
        tr.localScale = Vector3.one;
        int count = tr.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform tr1 = tr.GetChild(i);
            UIEffectQueue effect = tr1.gameObject.AddComponent<UIEffectQueue>();
            effect.basewidget = parent.gameObject;
            int openffset = (int)data[1];
            effect.rendererOffset = openffset;
        }
        EcptomaBox.SetActive(false);
    }

    private void OnClickMidBtn(GameObject go)
    {
        mPopGoodsShowView._SureBtn.gameObject.SetActive(false);
        // Level-up mode fades the panel out and flies the box to MenuBoxPos while shrinking it to
        // 0.1 over 0.5 seconds. Final mode shrinks it to half size on its way back to BoxToPos
        // over 0.35 seconds.
        if (IsLVUp)
        {
            if (EcptomaBox != null)
            {
                EcptomaBox.SetActive(false);
            }
            if (GoBoxs != null)
            {
                GoBoxs.SetActive(false);
            }
            mPopGoodsShowView._TweenAlpha.PlayReverse();

            TweenPosition p = TweenPosition.Begin(mPopGoodsShowView._box.gameObject, 0.5f, MenuBoxPos);
            TweenScale s = TweenScale.Begin(mPopGoodsShowView._box.gameObject, 0.5f, new Vector3(0.1f, 0.1f, 0.1f));
            s.AddOnFinished(MidCloseDele);
        }
        else
        {
            if (GroryLightBoxs != null)
            {
                GroryLightBoxs.SetActive(false);
            }
            TweenPosition p = TweenPosition.Begin(mPopGoodsShowView._box.gameObject, 0.35f, BoxToPos);
            TweenScale s = TweenScale.Begin(mPopGoodsShowView._box.gameObject, 0.35f, new Vector3(0.5f, 0.5f, 0.5f));
            p.method = UITweener.Method.SineEaseIn;
            s.method = UITweener.Method.SineEaseIn;
            s.AddOnFinished(MidCloseDele);
        }
    }

    /// <summary>
    /// Runs when the exit scale tween finishes.
    /// </summary>
    private void MidCloseDele()
    {
        if (GoBoxs != null)
        {
            GoBoxs.SetActive(false);
        }
        if (ClickMid != null)
        {
            ClickMid();
        }
        // Only final-mode closes tell the result screen's second panel to continue its item tween,
        // and only while that panel is open.
        if ((!IsLVUp) && (FinalViewProxy.Instance != null) && FinalViewProxy.Instance.mSecondPanelProxy.mView.IsOpen())
        {
            FinalViewProxy.Instance.mSecondPanelProxy.ChectTweenGood();
        }
        OnClose();
    }

    public void SetBoxShow(int lv, System.Action ac = null)
    {
        IsLVUp = true;
        ShowRequested = true;
        LV = lv;
        AC = ac;
        // Nothing is shown until the glow effect has loaded; LoadBtnCenter2 then calls this again
        // with the stored values.
        if (EffectOK)
        {
            mPopGoodsShowView._LvUp.SetActive(true);
            mPopGoodsShowView._Title.SetActive(true);
            mPopGoodsShowView._SureLab.text = "领取奖励";
            mPopGoodsShowView._SureBtn.SetActive(true);
            mPopGoodsShowView._BoxT.SetActive(true);
            OnOpen();
            string reward = LevelManager.Instance.GetReward(lv.ToString());
            if (!string.IsNullOrEmpty(reward))
            {
                // The reward string is split on '|' and only its first field is used as the item
                // id.
                string[] Reward = reward.Split(new char[] { '|' });
                string Icon = GoodsDataManager.Instance.GetGoodsIcon(Reward[0]);
                mPopGoodsShowView._box.spriteName = Icon;
                mPopGoodsShowView._BoxName.text = GoodsDataManager.Instance.GetGoodsName(Reward[0]);
            }
            else
            {
                Debug.LogError("Level" + lv + "Reward");
            }
            // Shows the previous and the new level; for level 1 the previous level reads 0.
            mPopGoodsShowView._BeforeLV.text = (lv - 1).ToString();
            mPopGoodsShowView._NowLV.text = lv.ToString();
            // Assigned after OnOpen, because OnOpen clears ClickMid; a null ac leaves it cleared.
            if (ac != null)
            {
                ClickMid = ac;
            }
        }
    }

    public void SetFinalBoxShow(string id, Vector3 pos)
    {
        IsLVUp = false;
        ShowRequested = true;
        BoxID = id;
        BoxPos = pos;
        if (EffectOK)
        {
            mPopGoodsShowView._LvUp.SetActive(false);
            mPopGoodsShowView._Title.SetActive(false);
            mPopGoodsShowView._SureLab.text = "确  定";
            // The confirm button stays hidden until the fade-in finishes in FinalGetBox.
            mPopGoodsShowView._SureBtn.SetActive(false);
            mPopGoodsShowView._BoxT.SetActive(false);
            string Icon = GoodsDataManager.Instance.GetGoodsIcon(id);
            mPopGoodsShowView._box.spriteName = Icon;
            mPopGoodsShowView._BoxName.text = GoodsDataManager.Instance.GetGoodsName(id);
            fromPos = pos;
            OnOpen();
        }
    }

    public override void OnOpen()
    {
        // Because the callbacks are cleared here, any callback must be assigned after OnOpen.
        mPopGoodsShowView._BoxName.gameObject.SetActive(false);
        ClickLeft = null;
        ClickRight = null;
        ClickMid = null;

        if (IsLVUp)
        {
            // The box drops from y 1200 to 15 over 0.2 seconds, then spins and shows its effects.
            mPopGoodsShowView._box.transform.localPosition = new Vector3(-15f, 1200f, 0);
            mPopGoodsShowView._box.transform.localScale = Vector3.one;
            TweenPosition p = TweenPosition.Begin(mPopGoodsShowView._box.gameObject, 0.2f, new Vector3(-15f, 15f, 0));
            p.AddOnFinished(TweenRotationFun);
        }
        else
        {
            mPopGoodsShowView._box.transform.localScale = Vector3.zero;
            TweenScale s = TweenScale.Begin(mPopGoodsShowView._box.gameObject, 0.35f, Vector3.one);
            // Converts the caller's world position into the box's local position and stores it as
            // the return target. The box then moves to the centre, where it grows and fades in
            // over 0.35 seconds.
            mPopGoodsShowView._box.transform.position = fromPos;
            BoxToPos = mPopGoodsShowView._box.transform.localPosition;
            mPopGoodsShowView._box.transform.localPosition = BoxPosTarget;
            s.method = UITweener.Method.SineEaseIn;
            mPopGoodsShowView._box.alpha = 0;
            TweenAlpha aa = TweenAlpha.Begin(mPopGoodsShowView._box.gameObject, 0.35f, 1);
            aa.method = UITweener.Method.SineEaseIn;
            aa.AddOnFinished(FinalGetBox);
        }
        mPopGoodsShowView._TweenAlpha.ResetToBeginning();
        mPopGoodsShowView._TweenAlpha.PlayForward();
        base.OnOpen();
    }

    private void FinalGetBox()
    {
        mPopGoodsShowView._SureBtn.SetActive(true);
        mPopGoodsShowView._BoxName.gameObject.SetActive(true);
        if (GroryLightBoxs != null)
        {
            GroryLightBoxs.SetActive(true);
        }
    }

    private void TweenRotationFun()
    {
        mPopGoodsShowView._SureBtn.gameObject.SetActive(true);
        mPopGoodsShowView._BoxName.gameObject.SetActive(true);
        BoxRota.ResetToBeginning();
        BoxRota.PlayForward();
        if (EcptomaBox != null)
        {
            EcptomaBox.SetActive(true);
        }
        if (GoBoxs != null)
        {
            GoBoxs.SetActive(true);
        }
    }

    public override void OnClose()
    {
        // Removes the tween components added by the show and exit tweens, so the next opening
        // builds fresh tweens instead of reusing ones that have already played.
        TweenScale ts = mPopGoodsShowView._box.GetComponent<TweenScale>();
        if (ts != null)
        {
            GameObject.Destroy(ts);
        }
        TweenPosition p = mPopGoodsShowView._box.GetComponent<TweenPosition>();
        if (p != null)
        {
            GameObject.Destroy(p);
        }
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        Instance = null;
        mPopGoodsShowView = null;
        mPopGoodsShowViewData = null;
    }
}
