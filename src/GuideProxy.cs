using FrameBase;
using UnityEngine;

/// <summary>
/// Runs one guide at a time over the screens: the screens ask GuideCheckStep / GuideRunning and
/// call NextStep as the player does what a step asks; each step reached is saved. The last
/// step done, or a skip, marks the guide done and, outside the menu, returns to it.
/// The guides that are fights take place in the guide scene: the time-limit guide from its
/// start, the match guide from step 3 (its first steps are on the menu). There steps act on the
/// scene: the joystick comes at the scene's first step (a move goes on), the AI snake walks to
/// the next point of its path at the second, and in the match guide also at 13, 14 and 17 (its
/// arrival goes on there); the time-limit guide shows the line to the AI at 3 and ends with the
/// AI's death at 6.
/// </summary>
public class GuideProxy : BaseViewProxy
{
    public static GuideProxy Instance;
    private GuideView mGuideView;
    private GuideType mType = GuideType.None;
    private int mStep;
    private int mAIPath;

    public override void OnInit(GameObject obj)
    {
        mView = new GuideView(obj);
        mGuideView = mView as GuideView;
        UIEventListener.Get(mGuideView._next).onClick += OnClickNext;
        UIEventListener.Get(mGuideView._skip).onClick += OnClickSkip;
        Instance = this;
        OnClose();
    }

    private void OnClickNext(GameObject go)
    {
        NextStep();
    }

    private void OnClickSkip(GameObject go)
    {
        Finish();
    }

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
        if (SingletonExtendMono<GameSceneManager>.Instance.getNextSceneName() != "MainScene")
        {
            SingletonExtendMono<GameSceneManager>.Instance.EnterScene<MainScene>("MainScene");
        }
    }

    private void EnterGuideScene(GuideType type)
    {
        mAIPath = 0;
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<GuideScene>("GuideScene");
    }

    /// <summary>The step at which the guide's scene is entered.</summary>
    private int SceneStep()
    {
        if (mType == GuideType.MatchGuide)
        {
            return 3;
        }
        else
        {
            return 0;
        }
    }

    private void OnShowStep()
    {
        if (mType == GuideType.MatchGuide && mStep == SceneStep())
        {
            EnterGuideScene(mType);
            return;
        }
        GuideScene scene = GuideScene.Instance;
        if (scene == null || scene.mSelf == null)
        {
            return;
        }
        if (mStep == SceneStep() + 1)
        {
            scene.ShowJoystal();
            scene.ChangeSelfSnakeMove();
        }
        if (scene.mSnakeAI != null && (mStep == SceneStep() + 2 || (mType == GuideType.MatchGuide && (mStep == 13 || mStep == 14 || mStep == 17))))
        {
            scene.SetSnakeState(false, SnakeState.Normal);
            mAIPath++;
            scene.ChangeAIDir(mAIPath);
        }
        if (mType == GuideType.TimeLimitGuide && mStep == 3)
        {
            scene.SetGuideLine();
        }
        if (mType == GuideType.TimeLimitGuide && mStep == 6 && scene.mSnakeAI != null && !scene.mSnakeAI.GetActive())
        {
            NextStep();
        }
    }

    /// <summary>The joystick moved: the step that asks for a move is done.</summary>
    public void GuideMove()
    {
        if (mStep == SceneStep() + 1 && GuideScene.Instance != null)
        {
            NextStep();
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mGuideView = null;
        Instance = null;
    }
}
