/*
 * Represents one tower in a fight scene. It finds the model's spawn point, HP anchor, animated
 * body and destruction debris, requests a floating name/HP UI from NamePanelProxy, and reacts to
 * HP attribute updates. HP updates that arrive before that UI loads are buffered and replayed once
 * it does. HP reaching zero plays the destruction sequence once: sound, effect, debris animation
 * and an alpha fade. A second constructor builds guide towers from given HP values without map
 * data.
 */
using Protocol;
using UnityEngine;
using FrameBase;
using System.Collections.Generic;

public class Tower : IAttribute {
    public GameObject mBuild;
    protected GameObject mPoSuiRoot;
    protected GameObject mAnimRoot;
    /// <summary>
    /// World position of the model's "Point" child, returned by GetStartPos.
    /// </summary>
    Vector3 mPoint = CommonUtil.V3Zero;
    /// <summary>
    /// World position for the HP UI: the "Hp" child if present, else the tower root.
    /// </summary>
    public Vector3 mPos = CommonUtil.V3Zero;
    /// <summary>
    /// Camp used for warning and notice checks. It is set by both constructors, while mCampType and
    /// mData are set only from map data.
    /// </summary>
    PsCampType mTowerType;
    Animator mAnimator;
    Animator mAnimatorDestory;
    public PsCampType mCampType;
    public PsMapTower mData;
    /// <summary>
    /// Mesh renderers under the debris root whose material _Alpha is faded by UpdateAlpha.
    /// </summary>
    MeshRenderer[] mRenderArr;
    TowerNameProxy mUIProxy;
    EffectControl mWraingEffect;
    /// <summary>
    /// True while no warning effect is shown or requested. ShowWraingEffect clears it before any
    /// async load, so a second call does not start another.
    /// </summary>
    bool mHidenEffect = true;
    bool isDestory = false;
    /// <summary>
    /// HP updates received before mUIProxy exists, replayed in arrival order by LoadHpUIOver.
    /// </summary>
    List<PsAttributeInfo> mAttributeInfoList;
    float mAnimTime;
    /// <summary>
    /// Initial HP of a guide tower, reported by GetHp until its UI loads.
    /// </summary>
    int mGuideHp;

    /// <summary>
    /// Reused payload for the tower-attacked notice.
    /// </summary>
    GcNoticeInfo info = new GcNoticeInfo();
    /// <summary>
    /// The model needs "Point", "Destory" and "Object2098" children, or the lookups return null and
    /// this throws. The debris root starts hidden.
    /// </summary>
    public Tower(GameObject obj, PsMapTower data) {
        Transform tran = obj.transform;
        mBuild = obj;
        mPoint = tran.Find("Point").position;
        mCampType = data.camp;
        mData = data;
        if (tran.Find("Hp") != null) {
            mPos = tran.Find("Hp").position;
        } else {
            mPos = tran.position;
        }
        NamePanelProxy.Instance.AddTowerNameUI(this.LoadHpUIOver);

        mTowerType = data.camp;
        mAnimator = obj.GetComponent<Animator>();
        Transform t = tran.Find("Destory");
        mRenderArr = t.transform.GetComponentsInChildren<MeshRenderer>();
        mAnimRoot = tran.Find("Object2098").gameObject;
        mPoSuiRoot = t.gameObject;
        mAnimatorDestory = mPoSuiRoot.GetComponent<Animator>();
        mPoSuiRoot.SetActive(false);
        t = null;
        tran = null;
    }

    // 引导 炮塔
    public Tower(GameObject obj, PsCampType camp, float curhp, float maxhp) {
        // Same lookups as the map constructor, but the HP values go into the UI request and mData
        // stays null.
        Transform tran = obj.transform;
        mBuild = obj;
        mPoint = tran.Find("Point").position;
        if (tran.Find("Hp") != null) {
            mPos = tran.Find("Hp").position;
        } else {
            mPos = tran.position;
        }
        NamePanelProxy.Instance.AddGuideTowerNameUI(curhp, maxhp, this.LoadGuideHpUIOver);
        mTowerType = camp;
        mGuideHp = (int)curhp;
        mAnimator = obj.GetComponent<Animator>();
        Transform t = tran.Find("Destory");
        mRenderArr = t.transform.GetComponentsInChildren<MeshRenderer>();
        mAnimRoot = tran.Find("Object2098").gameObject;
        mPoSuiRoot = t.gameObject;
        mAnimatorDestory = mPoSuiRoot.GetComponent<Animator>();
        mPoSuiRoot.SetActive(false);
        t = null;
        tran = null;
    }



    /// <summary>
    /// Load callback for the name UI, where args[0] is the parent transform. Max HP comes from
    /// sBelt.hpTower3 in FIGHT rooms and sBelt.hpTower5 in MATCH rooms. Other room types call no
    /// SetMaxHp.
    /// </summary>
    private void LoadHpUIOver(GameObject obj, System.Object[] args) {
        Transform tran = obj.transform;
        tran.parent = args[0] as Transform;
        tran.position = mPos;
        mUIProxy = new TowerNameProxy();
        mUIProxy.OnInit(obj);
        mUIProxy.SetName(TextData.TowerName);
        if (FightSceneBase._FightType == PsRoomType.FIGHT)
            mUIProxy.SetMaxHp(FightSceneBase.sBelt.hpTower3);
        else
            if (FightSceneBase._FightType == PsRoomType.MATCH)
            mUIProxy.SetMaxHp(FightSceneBase.sBelt.hpTower5);
        mUIProxy.SetHp(mData.hp);
        obj.transform.localScale = CommonUtil.V3One * 60;
        if (CamerManager.Instance.SceneCamera != null) {
            obj.transform.rotation = CamerManager.Instance.SceneCamera.transform.rotation;
        }
        // A tower already at zero HP when its UI loads is shown as gone at once. Both roots are
        // hidden and the collider is turned off, with no destruction effect.
        if (mUIProxy.GetHp() == 0) {
            mPoSuiRoot.SetActive(false);
            mAnimRoot.SetActive(false);
            isDestory = true;
            mBuild.GetComponent<SphereCollider>().enabled = false;
        }
        // Replays the buffered updates in order, so the last one sets the final HP. One at zero or
        // below still triggers destruction.
        if (mAttributeInfoList != null) {
            int length = mAttributeInfoList.Count;
            for (int i = 0; i < length; ++i) {
                UpdateAttribute(mAttributeInfoList[i]);
            }
            mAttributeInfoList.Clear();
        }
        EventManager.Instance.DispachEvent(GameEventDefine.Action_UpdateTowerHp, mData.element.elementId);

    }

    /// <summary>
    /// Guide variant: args[1] and args[2] are unboxed as float for current and max HP. No buffered
    /// updates are replayed and no event is sent.
    /// </summary>
    private void LoadGuideHpUIOver(GameObject obj, System.Object[] args) {
        Transform tran = obj.transform;
        tran.parent = args[0] as Transform;
        tran.position = mPos;
        mUIProxy = new TowerNameProxy();
        mUIProxy.OnInit(obj);
        mUIProxy.SetName(TextData.TowerName);
        mUIProxy.SetMaxHp((float)args[2]);
        mUIProxy.SetHp((float)args[1]);
        obj.transform.localScale = CommonUtil.V3One * 60;
        if (CamerManager.Instance.SceneCamera != null) {
            obj.transform.rotation = CamerManager.Instance.SceneCamera.transform.rotation;
        }
    }

    // 取出出生点
    public Vector3 GetStartPos() {
        return mPoint;
    }

    /// <summary>
    /// Before the UI has loaded this returns the HP from the initial map data, or the initial HP
    /// passed in for guide towers.
    /// </summary>
    public int GetHp() {
        if (mUIProxy == null) {
            if (mData == null) {
                return mGuideHp;
            }
            return mData.hp;
        }

        return mUIProxy.GetHp();
    }

    /// <summary>
    /// Returns 1 until the UI has loaded, then the UI proxy's GetHpPre value.
    /// </summary>
    public float GetPreHp() {
        if (mUIProxy == null) {
            return 1;
        }

        return mUIProxy.GetHpPre();
    }


    public void ShowWraingEffect() {
        // Skipped when the tower is destroyed, when a warning is already shown or requested, and
        // for the player's own camp.
        if (isDestory || !mHidenEffect) {
            return;
        }

        if (mTowerType == SceneSnakeManager.Instance.GetSelfSnakeData().camp) {
            return;
        }
        // Effect "12030" comes from the pool when one is available. Otherwise it loads
        // asynchronously and LoadOver places it.
        mWraingEffect = SceneEffectManager.Instance.Pop("12030");
        mHidenEffect = false;
        if (mWraingEffect == null) {
            FrameBase.ResourceManager.Instance.LoadEffect("12030", LoadType.Type_FightEffect, this.LoadOver, TextData.Asset_Prefab, new System.Object[] { "12030" });
        } else {
            mWraingEffect.transform.position = mBuild.transform.position;
            mWraingEffect.OnPlay();
        }
    }
    /// <summary>
    /// If the warning was hidden or the tower destroyed during loading, the new effect goes
    /// straight back into the pool instead of playing.
    /// </summary>
    private void LoadOver(GameObject obj, System.Object[] args) {
        if (obj == null) {
            return;
        }
        mWraingEffect = obj.AddComponent<EffectControl>();
        mWraingEffect.Name = (string)args[0];
        mWraingEffect.transform.position = mBuild.transform.position;
        if (mHidenEffect || isDestory) {
            SceneEffectManager.Instance.Put(mWraingEffect);
            mWraingEffect = null;
        } else {
            mWraingEffect.OnPlay();
        }
    }

    /// <summary>
    /// Guide load callback: the effect plays at half particle scale. If the tower was destroyed
    /// meanwhile, the loaded object is deactivated instead.
    /// </summary>
    private void LoadOver2(GameObject obj, System.Object[] args) {
        if (obj == null) {
            return;
        }
        if (isDestory) {
            obj.gameObject.SetActive(false);
        } else {
            mWraingEffect = obj.AddComponent<EffectControl>();
            mWraingEffect.Name = (string)args[0];
            mWraingEffect.transform.position = mBuild.transform.position;
            mWraingEffect.SetParticleScale(0.5f);
            mWraingEffect.OnPlay();
        }
    }
    /// <summary>
    /// Reuses the current effect if there is one, else loads a new one. Unlike ShowWraingEffect it
    /// checks neither camp nor destruction state.
    /// </summary>
    public void GuideShowWraingEffect() {
        if (mWraingEffect == null) {
            FrameBase.ResourceManager.Instance.LoadEffect("12030", LoadType.Type_FightEffect, this.LoadOver2, TextData.Asset_Prefab, new System.Object[] { "12030" });
        } else {
            mWraingEffect.transform.position = mBuild.transform.position;
            mWraingEffect.SetParticleScale(0.5f);
            mWraingEffect.OnPlay();
        }
    }
    public void HidenWraingEffect() {
        // The flag is set even when nothing is showing, so a pending load from ShowWraingEffect
        // returns its effect to the pool.
        mHidenEffect = true;
        if (mWraingEffect == null) {
            return;
        }
        SceneEffectManager.Instance.Put(mWraingEffect);
        mWraingEffect = null;
    }

    public void UpdateAttribute(PsAttributeInfo data) {
        // Only ATTR_HP is handled; other attribute types are ignored.
        if (data.type == PsAttributeType.ATTR_HP) {
            if (mUIProxy == null) {
                if (mAttributeInfoList == null) {
                    mAttributeInfoList = new List<PsAttributeInfo>();
                }
                mAttributeInfoList.Add(data);
                return;
            }

            // Raises the tower-attacked notice when an own-camp tower loses HP, e.g. mHp 500 and
            // new value 450. Clearing NoticeTowerFight stops repeats until the flag is set again.
            if (SceneSnakeManager.Instance.GetSelfSnakeData() != null && TeamFightMainProxy.Instance != null && TeamFightMainProxy.Instance.NoticeTowerFight) {
                if (SceneSnakeManager.Instance.GetSelfSnakeData().camp == this.mTowerType && this.mUIProxy.mHp > 0 &&  this.mUIProxy.mHp > data.value) {
                    TeamFightMainProxy.Instance.NoticeTowerFight = false;

                    info.type = PsNoticeType.NOTICE_FIGHT;
                    info.content = "keyNotice203";

                    EventManager.Instance.DispachEvent(GameEventDefine.Action_NoticeTwo, info);
                }
            }

            mUIProxy.SetHp(data.value);
            // Zero or negative HP triggers destruction, once only, since isDestory is checked here.
            if (data.value <= 0 && !isDestory) {
                PlayDestory();
            }

            // Guide towers have no mData, so they send no HP update event.
            if (mData != null) {
                EventManager.Instance.DispachEvent(GameEventDefine.Action_UpdateTowerHp, mData.element.elementId);
            }
        }
    }

    void LoadOver3(GameObject obj, System.Object[] args) {
        if (obj == null) {
            return;
        }
        EffectControl tw = obj.AddComponent<EffectControl>();
        tw.Name = (string)args[0];
        tw.transform.position = mBuild.transform.position;
        tw.OnPlay();
    }

    /// <summary>
    /// Plays the destruction sequence: sound, pooled or loaded effect "12006", collider off,
    /// isDestory set, and animator stopped. It then hides the warning and HP UI, shows the debris
    /// root with its "Destory" animation, and registers the fade.
    /// </summary>
    void PlayDestory() {
        AudioManager.Instance.PlayAudio("TowerDestory", mBuild);
        EffectControl tw = SceneEffectManager.Instance.Pop("12006");
        if (tw == null) {
            FrameBase.ResourceManager.Instance.LoadEffect("12006", LoadType.Type_FightEffect, this.LoadOver3, TextData.Asset_Prefab, new System.Object[] { "12006" });
        } else {
            tw.transform.position = mBuild.transform.position;
            tw.OnPlay();
        }
        mBuild.GetComponent<SphereCollider>().enabled = false;
        isDestory = true;
        mAnimator.Play("Stop");
        HidenWraingEffect();
        if (mUIProxy != null) {
            mUIProxy.mView.gameObject.SetActive(false);
        }
        mPoSuiRoot.SetActive(true);
        mAnimRoot.SetActive(false);
        mAnimatorDestory.Play("Destory");
        mAnimTime = 0;
        TimeEventManger.Instance.AddTimeEvent(-1, UpdateAlpha);
    }

    /// <summary>
    /// Alpha is 1 minus the elapsed seconds, so after 0.25 s every debris material has _Alpha 0.75.
    /// Once alpha reaches 0 the handler removes itself and hides the debris.
    /// </summary>
    void UpdateAlpha() {
        int length = mRenderArr.Length;
        mAnimTime += Time.deltaTime;
        float color = 1 - mAnimTime;
        int lengthMaterial = 0;
        MeshRenderer render = null;

        for (int i = 0; i < length; ++i) {
            render = mRenderArr[i];
            lengthMaterial = render.materials.Length;
            for (int j = 0; j < lengthMaterial; ++j) {
                render.materials[j].SetFloat("_Alpha", color);
            }
        }

        if (color <= 0) {
            TimeEventManger.Instance.RemoveTimeEvent(UpdateAlpha);
            mPoSuiRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Destroys the tower without an HP update. Does nothing if it is already destroyed.
    /// </summary>
    public void Destory() {
        if (isDestory) {
            return;
        }
        PlayDestory();
    }

    public void UpdateBuff(GcMapElementStateUpdate data) {

    }
}
