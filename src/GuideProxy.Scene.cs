using FrameBase;

/// <summary>
/// The guides that are fights take place in the guide scene: the time-limit guide from its
/// start, the match guide from step 3 (its first steps are on the menu). There steps act on the
/// scene: the joystick comes at the scene's first step (a move goes on), the AI snake walks to
/// the next point of its path at the second, and in the match guide also at 13, 14 and 17 (its
/// arrival goes on there); the time-limit guide shows the line to the AI at 3 and ends with the
/// AI's death at 6.
/// </summary>
public partial class GuideProxy
{
    private int mAIPath;

    partial void EnterGuideScene(GuideType type)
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

    partial void OnShowStep()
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
            scene.ChangeAIDir(++mAIPath);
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
}
