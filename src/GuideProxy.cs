using FrameBase;
using UnityEngine;

/// <summary>
/// Runs one guide at a time over the screens: the screens ask GuideCheckStep / GuideRunning and
/// call NextStep as the player does what a step asks; each step reached is saved. The last
/// step done, or a skip, marks the guide done and, outside the menu, returns to it. The first
/// guide is a fight in the guide scene (EnterGuideScene, in GuideProxy.Scene.cs, which comes into
/// the build with that scene).
/// </summary>
public partial class GuideProxy : BaseViewProxy
{
    public static GuideProxy Instance;
    private GuideView mGuideView;
    private GuideType mType = GuideType.None;
    private int mStep;

    public override void OnInit(GameObject obj)
    {
        mView = new GuideView(obj);
        mGuideView = mView as GuideView;
        UIEventListener.Get(mGuideView._next).onClick += delegate { NextStep(); };
        UIEventListener.Get(mGuideView._skip).onClick += delegate { Finish(); };
        Instance = this;
        OnClose();
    }

    partial void EnterGuideScene(GuideType type);
    partial void OnShowStep();

    public void StartGuide(GuideType type)
    {
        mType = type;
        mStep = Mathf.Max(GuideDefine.GetGuideStep(type), GuideDefine.sReadlyStep);
        if ((type == GuideType.TimeLimitGuide || type == GuideType.MatchGuide) && mStep > SceneStep())
        {
            mStep = SceneStep(); // a fight left half-way starts again from its scene
        }
        GuideDefine.sReadlyRun = GuideType.None;
        GuideDefine.sReadlyStep = 0;
        ShowStep();
        OnOpen();
        if (mStep == 0 && type == GuideType.TimeLimitGuide)
        {
            EnterGuideScene(type);
        }
    }

    public GuideType GetCurGuideType()
    {
        return mType;
    }

    /// <summary>With None: whether any guide runs.</summary>
    public bool GuideRunning(GuideType type)
    {
        return mType != GuideType.None && (type == GuideType.None || type == mType);
    }

    public bool GuideCheckStep(GuideType type, int step)
    {
        return mType == type && mStep == step;
    }

    public void NextStep()
    {
        if (mType == GuideType.None)
        {
            return;
        }
        mStep++;
        if (mStep > GuideDefine.LastStep(mType))
        {
            Finish();
            return;
        }
        GuideDefine.SetGuideRecode(mType, mStep);
        ShowStep();
    }

    private void ShowStep()
    {
        mGuideView._tip.text = "新手引导 " + (mStep + 1) + "/" + (GuideDefine.LastStep(mType) + 1);
        mGuideView._panel.depth = SingletonExtendMono<UIManager>.Instance.GetShowPopUIDepth() + 5;
        OnShowStep();
    }

    private void Finish()
    {
        if (mType == GuideType.None)
        {
            return;
        }
        GuideDefine.SetGuideRecode(mType, GuideDefine.LastStep(mType) + 1);
        mType = GuideType.None;
        OnClose();
        if (SingletonExtendMono<GameSceneManager>.Instance.GetCurScene().SceneName != "MainScene")
        {
            SingletonExtendMono<GameSceneManager>.Instance.EnterScene<MainScene>("MainScene");
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mGuideView = null;
        Instance = null;
    }
}
