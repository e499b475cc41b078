/*
 * Builds and drives one crystal structure in a fight scene: it attaches a camp-specific effect, a
 * floating name panel showing HP and shield, and a breakable model used when the crystal is
 * destroyed. The effect and the panel may arrive asynchronously, so their load callbacks fill
 * mRender and mUIProxy later. Methods that touch mRender or mUIProxy check for null, except GetHp
 * and GetSheild. Attribute updates that arrive before the panel are queued and replayed once it
 * loads. Destruction runs in order: Destory moves the camera, PlayDestory swaps in the broken
 * model, and UpdateAlpha fades that model out frame by frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using Protocol;

public class Crystal:IAttribute
{
    /// <summary>
    /// Root GameObject of the crystal; effects, the destruction effect and the camera target are
    /// all positioned from it.
    /// </summary>
    public GameObject mBuild;
    /// <summary>
    /// Renderer of the effect's "baohuzhao" child; stays null until an effect is attached and that
    /// child is found, which is why every effect method checks it first.
    /// </summary>
    MeshRenderer mRender;
    /// <summary>
    /// Created only in a name-panel load callback and null until then, which is why UpdateAttribute
    /// buffers and PlayDestory checks it.
    /// </summary>
    CrystalNameViewProxy mUIProxy;
    public Vector3 mPos;
    Animator mAnimator;
    Animator mAnimatorDestory;
    protected GameObject mPoSuiRoot;
    protected GameObject mRoot1;
    protected GameObject mRoot2;
    public PsCampType mCampType;
    /// <summary>
    /// Renderers under the "Destory" child that UpdateAlpha fades; entries named "Dont" are
    /// replaced with null so the fade skips them.
    /// </summary>
    MeshRenderer[] mRenderArr;

    public PsMapCrystal mData;

    /// <summary>
    /// Attribute updates received before mUIProxy exists; created lazily and emptied once the panel
    /// loads.
    /// </summary>
    List<PsAttributeInfo> mAttributeInfoList;

    /// <summary>
    /// Seconds accumulated by UpdateAlpha since the fade began; PlayDestory resets it to 0.
    /// </summary>
    float mAnimTime = 0;

    /// <summary>
    /// Expects children named "Point", "Destory", "Object2092" and "Object2093" under obj, because
    /// their lookups are dereferenced without checks.
    /// </summary>
    public Crystal(GameObject obj, PsMapCrystal data)
    {
        Transform trans = obj.transform;
        Transform pof = obj.transform.Find("Point");
        mBuild = obj;
        mPos = pof.position;
        mData = data;
        mCampType = data.camp;
        // The panel is created asynchronously; LoadHpUIOver receives it and reads position, data
        // and parent from its args.
        NamePanelProxy.Instance.AddCrystalNameUI(mPos, data, LoadHpUIOver);
        GameObject go =null;
        // Any camp other than CAMP_BLUE gets the second effect. A pooled instance is used at once;
        // otherwise the effect is loaded, LoadOverEffect attaches it when ready, and go stays null
        // here.
        if (data.camp== PsCampType.CAMP_BLUE)
        {
            EffectControl ef = Singleton<SceneEffectManager>.Instance.Pop("12049");
            if (ef == null)
            {
                SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12049",LoadType.Type_FightEffect, LoadOverEffect, TextData.Asset_Prefab);
            }
            else
            {
                go = ef.gameObject;
            }
        }
        else
        {
            EffectControl red = Singleton<SceneEffectManager>.Instance.Pop("12048");
            if (red == null)
            {
                SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12048", LoadType.Type_FightEffect, LoadOverEffect, TextData.Asset_Prefab);
            }
            else
            {
                go =red.gameObject;

            }
        }

        // Only the pooled path reaches this block; it does for a pooled effect what LoadOverEffect
        // does for a loaded one.
        if(go!=null)
        {
            go.transform.parent = obj.transform;
            go.transform.localPosition = CommonUtil.V3Zero;
            Transform transDounts = go.transform.Find("baohuzhao");
            if (transDounts != null)
            {
                mRender = transDounts.gameObject.GetComponent<MeshRenderer>();
            }

        }
       

        mAnimator = obj.GetComponent<Animator>();

        Transform supeTransform = trans.Find("Destory");

        mRenderArr = supeTransform.transform.GetComponentsInChildren<MeshRenderer>();
        int nCount = mRenderArr.Length;
        for (int i = 0; i < nCount; i++)
        {
            // Nulling instead of removing keeps the array length while marking renderers to leave
            // out of the fade.
            if (mRenderArr[i].gameObject.name.Equals("Dont"))
            {
                mRenderArr[i] = null;
            }
        }

        mPoSuiRoot = supeTransform.gameObject;
        // The broken model stays hidden until PlayDestory activates it.
        mPoSuiRoot.gameObject.SetActive(false);
        mAnimatorDestory = mPoSuiRoot.GetComponent<Animator>();
        mRoot1 = trans.Find("Object2092").gameObject;
        mRoot2 = trans.Find("Object2093").gameObject;

        supeTransform = null;
        trans = null;
    }

    /// <summary>
    /// Guide variant: takes HP and shield figures directly instead of PsMapCrystal, always uses the
    /// second effect whatever the camp, and leaves mData and mCampType unset.
    /// </summary>
    public Crystal(GameObject obj, PsCampType camp, float curhp,float maxhp,float curshild,float maxsheild)
    {
        Transform trans = obj.transform;
        Transform pof = obj.transform.Find("Point");
        mBuild = obj;
        mPos = pof.position;
        NamePanelProxy.Instance.AddGuideCrystalNameUI(mPos, curhp, maxhp, curshild, maxsheild,camp, LoadGuideHpUIOver);

        EffectControl ef = Singleton<SceneEffectManager>.Instance.Pop("12048");
        if (ef == null)
        {
            SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12048", LoadType.Type_FightEffect, LoadOverEffect,TextData.Asset_Prefab);
        }
        else
        {
            GameObject tGo = ef.gameObject;
            tGo.transform.parent = obj.transform;
            tGo.transform.localPosition = CommonUtil.V3Zero;
            Transform transDounts = tGo.transform.Find("baohuzhao");
            if (transDounts != null)
            {
                mRender = transDounts.gameObject.GetComponent<MeshRenderer>();
            }
        }

        mAnimator = obj.GetComponent<Animator>();

        Transform supeTransform = trans.Find("Destory");

        mRenderArr = supeTransform.transform.GetComponentsInChildren<MeshRenderer>();
        int nCount = mRenderArr.Length;
        for (int i = 0; i < nCount; i++)
        {
            if (mRenderArr[i].gameObject.name.Equals("Dont"))
            {
                mRenderArr[i] = null;
            }
        }

        mPoSuiRoot = supeTransform.gameObject;
        mPoSuiRoot.gameObject.SetActive(false);
        mAnimatorDestory = mPoSuiRoot.GetComponent<Animator>();
        mRoot1 = trans.Find("Object2092").gameObject;
        mRoot2 = trans.Find("Object2093").gameObject;

        supeTransform = null;
        trans = null;
    }

    /// <summary>
    /// Reads from the name panel, so it may only be called after a panel load callback has set
    /// mUIProxy.
    /// </summary>
    public int GetHp()
    {
        return mUIProxy.GetHp();
    }

    public int GetSheild()
    {
        return mUIProxy.GetSheild();
    }

    /// <summary>
    /// Parents the loaded effect at the crystal's origin and captures its "baohuzhao" renderer; a
    /// null load is ignored, leaving mRender null.
    /// </summary>
    void LoadOverEffect(GameObject obj, params object[] args)
    {
        if (obj == null)
            return;
        obj.transform.parent = mBuild.transform;
        obj.transform.localPosition = CommonUtil.V3Zero;
        Transform transDounts = obj.transform.Find("baohuzhao");
        if (transDounts != null)
        {
            mRender = transDounts.gameObject.GetComponent<MeshRenderer>();          
        }
    }

    /// <summary>
    /// Expects args as position (Vector3), data (PsMapCrystal), parent (Transform) at indices 0 to
    /// 2; the casts fail if the loader passes them differently.
    /// </summary>
    void LoadHpUIOver(GameObject obj, object[] args)
    {
        Transform transEnd = obj.transform;
        transEnd.parent = args[2] as Transform;
        transEnd.position = (Vector3)args[0];
        mUIProxy = new CrystalNameViewProxy();
        mUIProxy.OnInit(obj);
        PsMapCrystal data = (PsMapCrystal)args[1];
        mUIProxy.SetCamp(data.camp);

        // Maximums come from sBelt by room type: FIGHT uses the 3 set and MATCH the 5 set; any
        // other room type sets no maximum here.
        if(FightSceneBase._FightType == PsRoomType.FIGHT)
        {
            mUIProxy.SetMaxHp(FightSceneBase.sBelt.crystalHp3);
            mUIProxy.SetShieldMax(FightSceneBase.sBelt.shieldMax3);
        }else if(FightSceneBase._FightType == PsRoomType.MATCH)
        {
            mUIProxy.SetMaxHp(FightSceneBase.sBelt.crystalHp5);
            mUIProxy.SetShieldMax(FightSceneBase.sBelt.shieldMax5);
        }
        mUIProxy.SetHp(data.hp);        
        mUIProxy.SetShield(data.shield);

        transEnd.localScale = CommonUtil.V3One * 60f;

        // Copying the scene camera's rotation makes the panel face the camera when created; it is
        // not rotated again here.
        if (Singleton<CamerManager>.Instance.SceneCamera != null)
        {
            obj.transform.rotation = Singleton<CamerManager>.Instance.SceneCamera.transform.rotation;
        }
        mUIProxy.SetData(this);

        // Replays queued attribute updates in arrival order, then clears the list so none is
        // applied twice.
        if(mAttributeInfoList!=null)
        {
            int nCount = mAttributeInfoList.Count;
            for (int i = 0; i < nCount; i++)
            {
               mUIProxy.UpdateAttribute(mAttributeInfoList[i]);
            }
            mAttributeInfoList.Clear();
        }

        NamePanelProxy.Instance.AddItem(data.element.elementId, mUIProxy);
    }

    /// <summary>
    /// Reads everything positionally from args: 0 position, 2 parent, 1 current HP, 3 current
    /// shield, 5 and 4 the values given to SetMaxHp and SetShieldMax, 6 the camp. The indices must
    /// match what AddGuideCrystalNameUI supplies.
    /// </summary>
    void LoadGuideHpUIOver(GameObject obj, object[] args)
    {
        Transform transEnd = obj.transform;
        transEnd.parent = args[2] as Transform;
        transEnd.position = (Vector3)args[0];
        mUIProxy = new CrystalNameViewProxy();
        mUIProxy.OnInit(obj);

        mUIProxy.SetMaxHp((float)args[5]);
        mUIProxy.SetShieldMax((float)args[4]);

        mUIProxy.SetHp((float)args[1]);

        transEnd.localScale = CommonUtil.V3One * 60f;

        if (Singleton<CamerManager>.Instance.SceneCamera != null)
        {
            obj.transform.rotation = Singleton<CamerManager>.Instance.SceneCamera.transform.rotation;
        }
        mUIProxy.SetData(this);

        mUIProxy.SetCamp((PsCampType)args[6]);
        mUIProxy.SetShield((float)args[3]);
    }

    void TwOver()
    {
        mPoSuiRoot.gameObject.SetActive(false);
        Singleton<SceneData>.Instance.SetOver();
    }

    /// <summary>
    /// Writes the value through mRender.material, which in Unity gives this renderer its own
    /// material instance instead of changing the shared asset.
    /// </summary>
    public void SetEffect(float v)
    {
        if (mRender == null)
            return;
        mRender.material.SetFloat("_node_9882", v);
    }

    public void HidenEffect()
    {
        if (mRender == null)
            return;
        mRender.gameObject.SetActive(false);
    }


    /// <summary>
    /// Returns early when the effect is already active, so the shader value is reset to 1 only when
    /// the effect is turned back on.
    /// </summary>
    public void ShowEffect()
    {
        if (mRender == null || mRender.gameObject.activeInHierarchy)
            return;
        mRender.gameObject.SetActive(true);

        mRender.material.SetFloat("_node_9882", 1f);
    }

    /// <summary>
    /// Buffers updates until the name panel exists, so none are lost during the asynchronous load.
    /// LoadHpUIOver flushes them; LoadGuideHpUIOver does not, so updates for a guide crystal stay
    /// queued.
    /// </summary>
    public void UpdateAttribute(PsAttributeInfo data)
    {
        if(mUIProxy == null)
        {
            if(mAttributeInfoList == null)
            {
                mAttributeInfoList = new List<PsAttributeInfo>();
            }
            mAttributeInfoList.Add(data);
        }else
        {
            mUIProxy.UpdateAttribute(data);
        }
    }

    /// <summary>
    /// Per-frame fade where alpha = 1 - elapsed seconds. For example, 0.75 s of accumulated time
    /// gives 0.25. The event removes itself once alpha reaches 0, about one second after
    /// PlayDestory.
    /// </summary>
    void UpdateAlpha()
    {
        int nCount = mRenderArr.Length;      
        mAnimTime += Time.deltaTime;
        float alpha = 1 - mAnimTime;
        int mCount = 0;
        MeshRenderer r = null;
        for (int i = 0; i < nCount; i++)
        {
            r = mRenderArr[i];
            if (r == null)
                continue;
            mCount = r.materials.Length;
            for (int j =0; j < mCount; j++ )
            {
                r.materials[j].SetFloat("_Alpha", alpha);
            }
        }

        if(alpha <= 0)
        {
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateAlpha);
        }
    }

    /// <summary>
    /// args[0] is the name passed as the extra LoadEffect argument, stored on the new EffectControl
    /// before it plays at the crystal.
    /// </summary>
    void LoadOver(GameObject obj, params object[] args)
    {
        EffectControl ef = obj.AddComponent<EffectControl>();
        ef.Name = (string)args[0];
        ef.transform.position = mBuild.transform.position;

        ef.OnPlay(null);
    }

    /// <summary>
    /// Plays the destruction effect from the pool or by loading, hides the name panel and the two
    /// intact roots, shows the broken model and flags SceneData.
    /// </summary>
    void PlayDestory()
    {
        EffectControl ef = Singleton<SceneEffectManager>.Instance.Pop("12004");
        if (ef == null)
        {
            SingletonExtendMono<ResourceManager>.Instance.LoadEffect("12004", LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab,"12004");
        }
        else
        {
            ef.transform.position = mBuild.transform.position;
            ef.OnPlay(null);
        }
        if (mUIProxy != null) 
        {
            mUIProxy.mView.gameObject.SetActive(false);
        }
        if (mAnimator != null)
        {
            mAnimator.Play("Stop");
        }
        mPoSuiRoot.SetActive(true);
        mRoot1.SetActive(false);
        mRoot2.SetActive(false); 
        mAnimatorDestory.Play("Destory");
        Singleton<SceneData>.Instance.mCryStalDestoryToOver = true;
        
        // Resetting the timer before registering UpdateAlpha makes the fade start from full alpha.
        mAnimTime = 0;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(-1, UpdateAlpha, 2.5f, false, false);
    }

    /// <summary>
    /// Releases the camera from following and reuses or adds a CameraMove on the scene camera.
    /// PlayDestory is not called here; it is handed to SetMove as a callback.
    /// </summary>
    public void Destory()
    {
        Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SnakeToIdle);       
        CameraFollow._Instance.SetSnakePos(null,false);

        CameraMove m = Singleton<CamerManager>.Instance.SceneCamera.gameObject.GetComponent<CameraMove>();
        if (m == null)
        {
             m = Singleton<CamerManager>.Instance.SceneCamera.gameObject.AddComponent<CameraMove>();
        }
        // The target sits 175 units back on z at height 510; a crystal at (100, 0, 300) gives
        // (100, 510, 125).
        Vector3 v = mBuild.transform.position;
        v.z -= 175f;
        v.y = 510f;
        m.SetMove(v,0.8f,PlayDestory);
    }

    public void UpdateBuff(GcMapElementStateUpdate data)
    {
    }
}
