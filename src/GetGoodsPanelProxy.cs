/*
 * Shows received goods of type 3 one at a time with an animated preview, their name and a fragment
 * progress bar. InitPanel, fired by Action_InitGetGoods, filters the incoming list into mGoodsList
 * and shows its head through SetShow, which starts the tweens and the preview render. Timers then
 * run UpDataEffect after 1 second and OpenBegin 0.3 seconds later. Together they show the count
 * before and then after the pickup, and finally reveal the Next button. OnClickNext drops the head
 * and shows the next item or closes the panel; OnClose clears the list and cancels both timers.
 */
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using System;
using Protocol;
/// <summary>
/// 碎片领取界面
/// </summary>
public class GetGoodsPanelProxy : BaseViewProxy {
    private GetGoodsPanelView mGetGoodsPanelView;
    /// <summary>
    /// Queue of the type-3 goods still to show, with index 0 being the one on screen. It stays null
    /// outside a batch, which is what lets InitPanel accept a new list.
    /// </summary>
    private List<PsSimpleGoods> mGoodsList;
    /// <summary>
    /// Both effects are assigned by the async load callbacks and stay null until loading ends, so
    /// each later use checks them first.
    /// </summary>
    private GameObject EffectLight;
    private GameObject Effect;
    private Goods TranGood;
    private Dress DressData;
    /// <summary>
    /// Needed and held fragment counts, computed in UpDataEffect and reused by OpenBegin for the
    /// after-pickup display.
    /// </summary>
    private int NeedCount;
    private int CurCount;

    private Vector3 _CameraPos = new Vector3(27.9f, 200.3f, 0.33f);
    private Vector3 _CameraRotate = new Vector3(90f, 90f, 0);
    public override void OnInit(GameObject obj) {
        mView = new GetGoodsPanelView(obj);
        mGetGoodsPanelView = mView as GetGoodsPanelView;
        UIEventListener.Get(mGetGoodsPanelView._Next.gameObject).onClick = OnClickNext;
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_InitGetGoods, InitPanel);

        // Screen size times the UI scale factor, rounded up, gives the full-screen size in UI
        // units; for example a 1280x720 screen with factor 1.5 yields 1920x1080, which is applied
        // to both background widgets below.
        float _h = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        int width = Mathf.CeilToInt(Screen.width * _h);
        int height = Mathf.CeilToInt(Screen.height * _h);

        // Only the texture's height is scaled, by multiplying its current height by the same
        // factor.
        mGetGoodsPanelView._BGTexture.height = Mathf.CeilToInt(mGetGoodsPanelView._BGTexture.height * _h);

        // The callbacks read data[0] as the parent transform and data[1] as the render offset, so
        // this effect goes under _Scroll with offset 1 and the light effect under _bgSpr with
        // offset -1.
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect015",
LoadType.Type_UnFightEffect, new ResourceManager.LoadResourceFinish(LoadEffect), TextData.Asset_Prefab, mGetGoodsPanelView._Scroll.transform, 1);

        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("Q_Effect089",
LoadType.Type_UnFightEffect, new ResourceManager.LoadResourceFinish(LoadEffectLight), TextData.Asset_Prefab, mGetGoodsPanelView._bgSpr.transform, -1);

        mGetGoodsPanelView._BG.height = height;
        mGetGoodsPanelView._BG.width = width;
        mGetGoodsPanelView._bgSpr.height = height;
        mGetGoodsPanelView._bgSpr.width = width;
        OnOpen();
    }
    /// <summary>
    /// Instantiates the light prefab under the given parent at zero position and unit scale, and
    /// gives each direct child a UIEffectQueue based on _GoodsTexture. It stays hidden until
    /// OpenEffect runs when the goods tween finishes.
    /// </summary>
    private void LoadEffectLight(UnityEngine.Object obj, params object[] data) {
        Transform _ParTransform = data[0] as Transform;
        GameObject _ObjectEff = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform _TransformEff = _ObjectEff.transform;
        _TransformEff.SetParent(_ParTransform.transform);
        _TransformEff.localPosition = CommonUtil.V3Zero;
        _TransformEff.localScale = CommonUtil.V3One;
        int count = _TransformEff.childCount;
        for (int i = 0; i < count; i++) {
            Transform child = _TransformEff.GetChild(i);
            UIEffectQueue queue = child.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = mGetGoodsPanelView._GoodsTexture.gameObject;
            queue.rendererOffset = (int)data[1];
        }
        EffectLight = _ObjectEff;
        EffectLight.SetActive(false);
    }

    /// <summary>
    /// Same setup as LoadEffectLight, but each child's UIEffectQueue is based on the parent itself;
    /// the effect stays hidden until OpenBegin shows it over the progress bar.
    /// </summary>
    private void LoadEffect(UnityEngine.Object obj, params object[] data) {
        Transform _ParTransform = data[0] as Transform;
        GameObject _ObjectEff = UnityEngine.Object.Instantiate(obj) as GameObject;
        Transform _TransformEff = _ObjectEff.transform;
        _TransformEff.SetParent(_ParTransform.transform);
        _TransformEff.localPosition = CommonUtil.V3Zero;
        _TransformEff.localScale = CommonUtil.V3One;
        int count = _TransformEff.childCount;
        for (int i = 0; i < count; i++) {
            Transform child = _TransformEff.GetChild(i);
            UIEffectQueue queue = child.gameObject.AddComponent<UIEffectQueue>();
            queue.basewidget = _ParTransform.gameObject;
            queue.rendererOffset = (int)data[1];
        }
        Effect = _ObjectEff;
        Effect.SetActive(false);
    }
    /// <summary>
    /// Ignored while a batch is still showing, since mGoodsList stays non-null until OnClose. Only
    /// goods whose item type is 3 are kept, in incoming order, and the first is shown at once.
    /// </summary>
    private void InitPanel(object obj) {
        if (mGoodsList != null) {
            return;
        }
        mGoodsList = new List<PsSimpleGoods>(4);
        List<PsSimpleGoods> goodslist = obj as List<PsSimpleGoods>;
        Goods _tem = null;
        for (int i = 0; i < goodslist.Count; i++) {
            _tem = Singleton<GoodsDataManager>.Instance.GetItem(goodslist[i].metaId);
            if (_tem.type == 3) {
                mGoodsList.Add(goodslist[i]);
            }
        }
        SetShow(Singleton<GoodsDataManager>.Instance.GetItem(mGoodsList[0].metaId));
    }

    private void OpenEffect() {
        if (EffectLight != null) {
            EffectLight.SetActive(true);
        }
    }

    /// <summary>
    /// Restarts the name and position tweens and hides the name and Next button until the timed
    /// steps reveal them. It also plays the sound and renders a preview of the matching dress
    /// chosen by subType.
    /// </summary>
    private void SetShow(Goods mShowGoodsData) {
        TranGood = mShowGoodsData;
        mGetGoodsPanelView._NameSca.ResetToBeginning();
        mGetGoodsPanelView._NameSca.PlayForward();
        mGetGoodsPanelView._NameAla.ResetToBeginning();
        mGetGoodsPanelView._NameAla.PlayForward();
        mGetGoodsPanelView._GoodTexPos.ResetToBeginning();
        mGetGoodsPanelView._GoodTexPos.PlayForward();
        mGetGoodsPanelView._GoodTexPos.AddOnFinished(OpenEffect);//动画播放完成回调开启闪光
        mGetGoodsPanelView._GoodsName.gameObject.SetActive(false);
        mGetGoodsPanelView._Next.SetActive(false);
        Singleton<AudioManager>.Instance.PlayAudio("GetGoods");
        DressData = Singleton<GoodsDataManager>.Instance.GetDressByID(mShowGoodsData.id);
        // subType picks the preview: 1 renders the asset as the body, 2 puts it in the second slot
        // over a silhouette body, 6 renders it as a bullet, and 3 uses the third slot with last
        // argument 2. Other subTypes keep the previous texture and sprite.
        if (mShowGoodsData.type == 3 && mShowGoodsData.subType == 1) {
            // Above level 1 the asset string holds ';'-separated entries and only the first is
            // used, so "a;b" renders "a".
            if (DressData.level > 1) {
                Singleton<UISnake>.Instance.Init(DressData.assert.Split(';')[0], string.Empty, string.Empty, 0, string.Empty, string.Empty, 1);
            } else {
                Singleton<UISnake>.Instance.Init(DressData.assert, string.Empty, string.Empty, 0, string.Empty, string.Empty, 1);
            }
            mGetGoodsPanelView._GoodsTexture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0, "UISnake", 20, _CameraPos, _CameraRotate, CameraClearFlags.SolidColor, 0);
            mGetGoodsPanelView._NameLeft.spriteName = "hd_pf";

        } else if (mShowGoodsData.type == 3 && mShowGoodsData.subType == 2) {
            if (DressData.level > 1) {
                Singleton<UISnake>.Instance.Init(TextData.Silhouette, DressData.assert.Split(';')[0], string.Empty, 0, string.Empty, string.Empty, 1);
            } else {
                Singleton<UISnake>.Instance.Init(TextData.Silhouette, DressData.assert, string.Empty, 0, string.Empty, string.Empty, 1);
            }
            mGetGoodsPanelView._GoodsTexture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0, "UISnake", 20, _CameraPos, _CameraRotate, CameraClearFlags.SolidColor, 0);
            mGetGoodsPanelView._NameLeft.spriteName = "hd_cb";
        } else if (mShowGoodsData.type == 3 && mShowGoodsData.subType == 6) {
            Singleton<UISnake>.Instance.InitBullet(DressData.assert);
            mGetGoodsPanelView._GoodsTexture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0, "UISnake", 20, _CameraPos, _CameraRotate, CameraClearFlags.SolidColor, 0);
            mGetGoodsPanelView._NameLeft.spriteName = "hd_zd";
        } else if (mShowGoodsData.type == 3 && mShowGoodsData.subType == 3) {
            Singleton<UISnake>.Instance.Init(TextData.Silhouette, string.Empty, DressData.assert, 0, string.Empty, string.Empty, 2);
            mGetGoodsPanelView._GoodsTexture.mainTexture = Singleton<CamerManager>.Instance.GetTexture(0, "UISnake", 20, _CameraPos, _CameraRotate, CameraClearFlags.SolidColor, 0);
            mGetGoodsPanelView._NameLeft.spriteName = "hd_cc";
        }
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, UpDataEffect);
    }

    /// <summary>
    /// Runs once per item because it removes its own timer. It adds an " X&lt;n&gt;" suffix to the
    /// name when more than one piece arrived, fills the progress as it stood before this pickup,
    /// and schedules OpenBegin.
    /// </summary>
    private void UpDataEffect() {
        mGetGoodsPanelView._GoodNameAlp.ResetToBeginning();
        mGetGoodsPanelView._GoodNameAlp.PlayForward();
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataEffect);
        int _ChipNum = mGoodsList[0].count;
        if (_ChipNum > 1) {
            mGetGoodsPanelView._GoodsName.text = TranGood.name + " X" + _ChipNum;
        } else {
            mGetGoodsPanelView._GoodsName.text = TranGood.name;
        }
        if (TranGood.type == 3) {
            // For a maxed dress the bar is hidden and the label shows the held fragment total
            // minus this pickup instead of progress.
            if (JudgeFull(DressData.id)) {
                mGetGoodsPanelView._Scroll.gameObject.SetActive(false);
                mGetGoodsPanelView._Count.text = "已冗余" + (GetSpNum(TranGood.id) - _ChipNum) + "碎片";
                if (!mGetGoodsPanelView._Count.gameObject.activeInHierarchy) {
                    mGetGoodsPanelView._Count.gameObject.SetActive(true);
                }
            } else {
                mGetGoodsPanelView._Scroll.gameObject.SetActive(true);
                NeedCount = GetGoodSpNum(TranGood.id);
                CurCount = GetSpNum(TranGood.id);
                // The bag count is taken to include this pickup, so it is subtracted for the
                // before state. With 7 held, 2 received and 10 needed, the bar shows 0.5 and
                // "5/10", and OpenBegin later moves it to 0.7 and "7/10".
                mGetGoodsPanelView._Scroll.fillAmount = (1f * (CurCount - _ChipNum)) / NeedCount;
                mGetGoodsPanelView._Count.text = (CurCount - _ChipNum) + "/" + NeedCount;
                if (!mGetGoodsPanelView._Count.gameObject.activeInHierarchy) {
                    mGetGoodsPanelView._Count.gameObject.SetActive(true);
                }
            }
        } else {
            mGetGoodsPanelView._Scroll.gameObject.SetActive(false);
            mGetGoodsPanelView._Count.gameObject.SetActive(false);
        }
        mGetGoodsPanelView._Icon.spriteName = TranGood.Icon;
        mGetGoodsPanelView._GoodsName.gameObject.SetActive(true);
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0.3f, OpenBegin);
    }
    /// <summary>
    /// Removes its own timer and shows the Next button. Only when the progress bar is visible does
    /// it jump the bar to the after-pickup count and turn on the bar effect.
    /// </summary>
    private void OpenBegin() {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenBegin);
        mGetGoodsPanelView._Next.SetActive(true);
        if (TranGood.type == 3 && mGetGoodsPanelView._Scroll.gameObject.activeSelf) {
            mGetGoodsPanelView._Scroll.fillAmount = (1f * CurCount) / NeedCount;
            mGetGoodsPanelView._Count.text = CurCount + "/" + NeedCount;
            if (Effect != null) {
                Effect.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The level is 1 when the dress is not owned, else the owned level (the last match wins). The
    /// obtain parameter holds ';'-separated per-level entries whose second '|' field is the count,
    /// so "a|10;a|20" at level 2 gives 20.
    /// </summary>
    private int GetGoodSpNum(string id) {
        string Dressid = Singleton<DressDataManager>.Instance.BySpIdGetDressId(id);
        string obtainParam = Singleton<DressDataManager>.Instance.GetDressobtainParam(Dressid);
        int DressCount = GlobalBagManager.DressList.Count;
        int level = 1;
        for (int i = 0; i < DressCount; i++) {
            if (GlobalBagManager.DressList[i].dressId == Dressid) {
                level = (int)GlobalBagManager.DressList[i].level;
            }
        }
        return int.Parse(obtainParam.Split(';')[level - 1].Split('|')[1]);
    }

    /// <summary>
    /// Sums goodsCount over every fragment bag entry with this id; the result is 0 when there is
    /// none.
    /// </summary>
    private int GetSpNum(string id) {
        int _Bagcount = GlobalBagManager.BagSp.Count;
        int num = 0;
        for (int i = 0; i < _Bagcount; i++) {
            if (GlobalBagManager.BagSp[i].goodsId == id) {
                num += GlobalBagManager.BagSp[i].goodsCount;

            }
        }
        return num;
    }

    /// <summary>
    /// 判断碎片是不是满了
    /// </summary>
    /// <param name="id">皮肤id</param>
    /// <returns></returns>
    private bool JudgeFull(string id) {
        string Dressid = Singleton<DressDataManager>.Instance.BySpIdGetDressId(id);
        int _Dresscount = GlobalBagManager.DressList.Count;
        for (int i = 0; i < _Dresscount; i++) {
            if (GlobalBagManager.DressList[i].dressId == Dressid) {
                if (Singleton<DressDataManager>.Instance.GetDressLv(Dressid) == 0) {
                    Debug.LogError(id + "碎片ID" + Dressid + "DreessID");
                } else if (Singleton<DressDataManager>.Instance.GetDressLv(Dressid) == 1) {
                    return true;
                } else if (Singleton<DressDataManager>.Instance.GetDressLv(Dressid) > 1) {
                    if (GlobalBagManager.DressList[i].level < Singleton<DressDataManager>.Instance.GetDressLv(Dressid)) {
                        return false;
                    } else {
                        return true;
                    }

                }
            }
        }
        return false;
    }

    /// <summary>
    /// Hides both effects, then advances only when UISnake.GetCanCreate() is true; otherwise the
    /// click does nothing more. The head is removed and the next item shown, or the panel closes
    /// when the queue is empty.
    /// </summary>
    private void OnClickNext(GameObject obj) {
        if (Effect != null) {
            Effect.SetActive(false);
        }
        if (EffectLight != null) {
            EffectLight.SetActive(false);
        }
        if (Singleton<UISnake>.Instance.GetCanCreate()) {
            mGoodsList.RemoveAt(0);
            if (mGoodsList.Count > 0) {
                SetShow(Singleton<GoodsDataManager>.Instance.GetItem(mGoodsList[0].metaId));
            } else {
                SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_GetGoodsPanel);
            }
        }
    }

    public override void OnOpen() {
        base.OnOpen();
    }

    /// <summary>
    /// Nulling the list lets the next Action_InitGetGoods start a new batch, and cancelling both
    /// timers stops the delayed steps from running on a closed panel.
    /// </summary>
    public override void OnClose() {
        mGoodsList = null;
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataEffect);
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(OpenBegin);
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_BoxesShowNext, null);
        base.OnClose();
    }

    public override void OnDestroy() {
        OnClose();
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_InitGetGoods, InitPanel);
        base.OnDestroy();
        mGetGoodsPanelView = null;
    }
}
