/*
 * Shows a short notice when a tool is picked up: an icon, a name, an animation and a particle
 * effect. OnInit subscribes to Action_AddToolsShowUI, starts loading the effect prefab, and closes
 * the view so it stays hidden until an event arrives. LoadOver attaches the loaded effect under
 * the view. Until it arrives, mEffect is null and notices play without it.
 */
using FrameBase;
using System;
using UnityEngine;

public class GetToolsProxy : BaseViewProxy
{
    private GetToolsView mGetToolsView;

    private EffectControl mEffect;

    public GetToolsProxy()
    {
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new GetToolsView(obj);
        this.mGetToolsView = (this.mView as GetToolsView);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_AddToolsShowUI, new EventManager.Action(this.SetToolsGetNotice));
        SingletonExtendMono<ResourceManager>.Instance.LoadEffect("Q_Effect074", LoadType.Type_FightEffect, new LoadResourceAndInstantiateFinish(this.LoadOver), TextData.Asset_Prefab, new object[0]);
        this.OnClose();
    }

    private void LoadOver(GameObject obj, params object[] args)
    {
        if (obj == null)
            return;
        // Parents the effect under the view with zero offset and unit scale, so it shows and hides
        // together with the notice.
        obj.transform.parent = this.mView.gameObject.transform;
        obj.transform.localPosition = CommonUtil.V3Zero;
        obj.transform.localScale = CommonUtil.V3One;
        this.mEffect = obj.AddComponent<EffectControl>();
    }

    private void SetToolsGetNotice(object obj)
    {
        // Events that arrive before the scene is ready, or while there is no own snake, are
        // dropped without showing anything.
        if (!SceneData.mReadlyStart)
            return;
        GameConfig.ToolsUIConfig toolsUIConfig = obj as GameConfig.ToolsUIConfig;
        SnakeSelf selfSnakeBase = Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase();
        if (selfSnakeBase != null)
        {
            this.mGetToolsView._Icon.spriteName = toolsUIConfig.icon;
            this.mGetToolsView._Label.text = toolsUIConfig.name;
            this.OnOpen();
            // Restarts the "GetItem" state in layer 0 from normalized time 0, so a notice that
            // arrives during the animation replays it from the start.
            this.mGetToolsView._Animator.Play("GetItem", 0, 0f);
            if (this.mEffect != null)
            {
                this.mEffect.OnPlay(null);
            }
        }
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
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_AddToolsShowUI, new EventManager.Action(this.SetToolsGetNotice));
        base.OnDestroy();
        this.mGetToolsView = null;
    }
}
