/*
 * Plays skill effects, skill hit effects and death effects, reusing finished instances instead of
 * creating new ones each time. OnInit subscribes three event handlers, starts async loads for each
 * effect name that SkillManager lists plus one fixed name, then calls OnOpen. Skill and death
 * effects come from two pools, mSkillEffect and mDieEffect. A show request takes the first pooled
 * instance, or clones a template from UIEffectView when the pool is empty. Each new instance is
 * given PutEffectSkill or PutDieEffect as the callback that returns it to its pool. Hit effects
 * are pooled through SceneEffectManager instead.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;
using FrameBase;
using System;

public class UIEffectProxy : BaseViewProxy
{
    private UIEffectView mUIEffectView;
    /// <summary>
    /// Idle SkillEffect instances. The list is filled only through PutEffectSkill and is drained
    /// from index 0.
    /// </summary>
    private List<SkillEffect> mSkillEffect=new List<SkillEffect>();
    /// <summary>
    /// Idle DieEffect instances. The list is filled only through PutDieEffect and is drained from
    /// index 0.
    /// </summary>
    private List<DieEffect> mDieEffect = new List<DieEffect>();
    public UIEffectProxy()
    { 
    }
    public override void OnInit(GameObject obj)
    {
        mView = new UIEffectView(obj);
        mUIEffectView = mView as UIEffectView;
        EventManager em = Singleton<EventManager>.Instance;
        em.AddEventListener(GameEventDefine.Action_ShowSkillEffect, ShowSkillEffect);
        em.AddEventListener(GameEventDefine.Action_ShowSkillEffect2, ShowSkillEffect2);
        em.AddEventListener(GameEventDefine.Action_DieEffect, ShowDieEffect);
        // These loads are only started, with a null callback. Nothing in this class waits for them
        // or uses their result.
        List<string> list = Singleton<SkillManager>.Instance.GetEffect();
        int count = list.Count;
        for (int i = 0; i < count;i++ )
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(list[i], LoadType.Type_FightEffect, null, TextData.Asset_Prefab);
        }
        SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync("12050", LoadType.Type_FightEffect, null, TextData.Asset_Prefab);
        OnOpen();
    }

    private void ShowDieEffect(object obj)
    {
        // The payload must be a boxed Vector3, because the unboxing cast throws on any other type.
        // A new instance is created only when the pool is empty at the moment of the request.
        if (mDieEffect.Count > 0)
        {
            DieEffect de = mDieEffect[0];
            de.SetData((Vector3)obj);
            mDieEffect.RemoveAt(0);
        }
        else
        {
            LoadDieEffectOver(obj);
        }
    }
    private void PutDieEffect(DieEffect de)
    {
        mDieEffect.Add(de);
    }
    /// <summary>
    /// Clones the _DieEffect template under _effectPos2 with unit local scale. Init is called
    /// before SetData so that the return callback is in place first.
    /// </summary>
    private void LoadDieEffectOver(object obj)
    {
        GameObject go = GameObject.Instantiate(mUIEffectView._DieEffect) as GameObject;
        DieEffect de = go.AddComponent<DieEffect>();
        go.transform.parent = mUIEffectView._effectPos2.transform;
        go.transform.localScale = CommonUtil.V3One;
        de.Init(PutDieEffect);
        de.SetData((Vector3)obj);
    }

    /// <summary>
    /// The payload must be the effect id as a string, because the hard cast throws on any other
    /// type. Pooled instances are placed under _effectPos, the same parent that LoadEffectOver
    /// uses.
    /// </summary>
    private void ShowSkillEffect(object obj)
    {
        string id = (string)obj;
        if (mSkillEffect.Count>0)
        {
            SkillEffect se = mSkillEffect[0];
            se.SetData(id, mUIEffectView._effectPos.transform);
            mSkillEffect.RemoveAt(0);
        }
        else
        {
            LoadEffectOver(obj);
        }
    }
    /// <summary>
    /// Reached only when the pool is empty. The new instance joins the pool only when it calls
    /// PutEffectSkill itself.
    /// </summary>
    private void LoadEffectOver(object obj)
    {
        GameObject go = GameObject.Instantiate(mUIEffectView._SkillEffect) as GameObject;
        SkillEffect pc = new SkillEffect(go, PutEffectSkill);
        pc.SetData((string)obj, mUIEffectView._effectPos.transform);
    }

    private void LoadEffectOver2(string id, Vector3 pos)
    {
        GameObject go = GameObject.Instantiate(mUIEffectView._SkillEffect) as GameObject;
        SkillEffect pc = new SkillEffect(go, PutEffectSkill);
        pc.SetData(id, mUIEffectView._effectPos2.transform, pos);
    }
    private void PutEffectSkill(SkillEffect se)
    {
        mSkillEffect.Add(se);
    }

    /// <summary>
    /// The payload is a SnakeBase. Its skin ID and level pick a skill ID, and "-1" ends the method
    /// with nothing shown. Only a skill whose triggerCondition equals SKT_RAND continues; the enum
    /// is cast to float so it can be compared with that float field.
    /// </summary>
    private void ShowSkillEffect2(object obj)
    {
        SnakeBase sb = obj as SnakeBase;
        SnakeData sd = sb.GetSnakeData();
        string id = Singleton<DressDataManager>.Instance.GetSkillID(sd.skinID, sd.skinLevel);
        if (!id.Equals("-1"))
        {
            Skill skill = Singleton<SkillManager>.Instance.GetSkill(id);
            if (skill != null && skill.triggerCondition == ((float)SkillTriggerCondition.SKT_RAND))
            {
                //特效
                if (Singleton<CamerManager>.Instance.IsPointInCamera(sb.mPos))
                {
                    // The cast effect always plays for the local player's own snake. For another
                    // snake it plays only when CastIsBroadcast is exactly 1. Either way, the
                    // snake's position must be inside the camera view.
                    if (sb.IsSelf)
                    {//如果是自己
                        if (mSkillEffect.Count > 0)
                        {
                            SkillEffect se = mSkillEffect[0];
                            se.SetData(skill.CastEffect, mUIEffectView._effectPos.transform, sb.mPos);
                            mSkillEffect.RemoveAt(0);
                        }
                        else
                        {
                            LoadEffectOver2(skill.CastEffect, sb.mPos);
                        }
                    }
                    else
                    {
                        if (skill.CastIsBroadcast == 1f)
                        {
                            if (mSkillEffect.Count > 0)
                            {
                                SkillEffect se = mSkillEffect[0];
                                se.SetData(skill.CastEffect, mUIEffectView._effectPos.transform, sb.mPos);
                                mSkillEffect.RemoveAt(0);
                            }
                            else
                            {
                                LoadEffectOver2(skill.CastEffect, sb.mPos);
                            }
                        }
                    }
                }
                // The hit effect skips the camera check. It plays when HitEffect is non-empty and
                // the snake is the player's own or HitIsBroadcast is 1.
                if (skill.HitEffect.Length > 0)
                {
                    if (sb.IsSelf || skill.HitIsBroadcast == 1f)
                    {
                        // SceneEffectManager's pool is tried first. If it returns null, the prefab
                        // is loaded asynchronously with the position and then the effect name as
                        // extra arguments.
                        EffectControl ec = Singleton<SceneEffectManager>.Instance.Pop(skill.HitEffect, false);
                        if (ec != null)
                        {
                            ec.transform.position = sb.mPos;
                            ec.OnPlay();
                        }
                        else
                        {
                            SingletonExtendMono<ResourceManager>.Instance.LoadEffect(skill.HitEffect, LoadType.Type_FightEffect, HitEffectLoadOver, TextData.Asset_Prefab, sb.mPos, skill.HitEffect);
                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// args[0] is the position and args[1] the effect name, in the order they were passed to
    /// LoadEffect. A failed load is logged and dropped.
    /// </summary>
    private void HitEffectLoadOver(GameObject obj, object[] args)
    {
        if (obj == null)
        {
            GameDebug.LogError("HitEffectLoadOver obj is null");
            return;
        }
        EffectControl ec = obj.AddComponent<EffectControl>();
        ec.Name = (string)args[1];
        ec.transform.position = (Vector3)args[0];
        ec.OnPlay();
    }
    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Empties the skill pool and removes the three handlers added in OnInit before the base
    /// teardown, so no event arrives while the view is released.
    /// </summary>
    public override void OnDestroy()
    {
        
        mSkillEffect.Clear();
        EventManager em = Singleton<EventManager>.Instance;
        em.RemoveEventListener(GameEventDefine.Action_ShowSkillEffect, ShowSkillEffect);
        em.RemoveEventListener(GameEventDefine.Action_ShowSkillEffect2, ShowSkillEffect2);
        em.RemoveEventListener(GameEventDefine.Action_DieEffect, ShowDieEffect);
        base.OnDestroy(); 
        mUIEffectView = null;
    }
}
