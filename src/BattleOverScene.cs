using FrameBase;

/// <summary>After a fight: the result screen, whose back button returns to the menu.</summary>
public class BattleOverScene : BaseScene
{
    public override void OnEnterScene(object info)
    {
        SceneName = "FinalScene";
        SingletonExtendMono<UIManager>.Instance.ClearAll(true);
        SingletonExtendMono<UIManager>.Instance.ShowUI<FinalViewProxy>(UI_SkinID.UI_Final, UIAnchorType.Center);
    }
}
