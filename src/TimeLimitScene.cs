/*
 * Enters the item fight: sets the room type to ITEM, clears every UI, runs the base entry, then
 * starts loading for that type; leaving closes the fight's main UI.
 */
using FrameBase;
using Protocol;

/// <summary>The item (time-limit) fight, played on the room server.</summary>
public class TimeLimitScene : FightSceneBase
{
    public override void OnEnterScene(object info)
    {
        _SceneType = PsRoomType.ITEM;
        SingletonExtendMono<UIManager>.Instance.ClearAll(true);
        base.OnEnterScene(info);
        Singleton<LoadingManger>.Instance.StartLoading(_SceneType, mSceneManager);
    }

    public override void ClearSceneUIData()
    {
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_FightMain);
    }
}
