/*
 * Exercises UIManager's screen and pop-up lifecycles, EventManager listeners and TimeEventManger
 * delays in this process. Each UI test builds a fresh world through Start: the engine reset, one
 * GameManager carrying the resource, timer and UI managers, and UIManager given the instantiated
 * UI Root's anchors and root. Time then moves only through Run's fixed 0.05 s frames, so delays
 * are counted in frames of the engine loop rather than wall time. The Engine collection keeps
 * these tests from running alongside others in that collection.
 */
using FrameBase;
using UnityEngine;
using Xunit;

// The rules the screens rest on: UIManager's screens and pop-ups, events, timers.
[Collection("Engine")]
public class FrameworkTests
{
    /// <summary>
    /// OnInit builds the view and calls OnOpen itself, so opens is already 1 once a screen is first
    /// shown; later reopenings add to it.
    /// </summary>
    public class TestScreen : BaseViewProxy
    {
        public int opens;
        public override void OnInit(GameObject obj) { mView = new BaseScriptView(obj); OnOpen(); }
        public override void OnOpen() { opens++; base.OnOpen(); }
    }
    public class OtherScreen : TestScreen { }

    /// <summary>
    /// Managers go on the GameManager before the root is instantiated, and the timer manager's
    /// presence is what gives TimeEventManger.Instance to the timer test.
    /// </summary>
    static UIManager Start()
    {
        Engine.Reset();
        var gm = new GameObject("GameManager");
        gm.AddComponent<ResourceManager>();
        gm.AddComponent<TimeEventManger>();
        UIManager ui = gm.AddComponent<UIManager>();
        var root = (GameObject)Object.Instantiate(Resources.Load("Prefabs/UI/UI Root"));
        ui.SetAnchors(root);
        ui.SetUIRoot(root.GetComponent<UIRoot>());
        return ui;
    }

    /// <summary>
    /// Frames of 0.05 s run while the running total is below seconds, so Run(0.9f) and then
    /// Run(0.3f) pass about 0.9 s and then 1.2 s, either side of a 1 s delay.
    /// </summary>
    static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.05f) Engine.RunFrame(0.05f);
    }

    [Fact]
    public void APopUpOverAScreenIsMadeAfreshAfterCloseUIAndAClosedScreenIsKept()
    {
        UIManager ui = Start();
        ui.ShowUI<TestScreen>(UI_SkinID.UI_Menu, UIAnchorType.Center);
        ui.ShowUI<OtherScreen>(UI_SkinID.UI_Shop, UIAnchorType.Center);
        ui.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice, i => ((NoticeProxy)i.m_ViewBaseProxy).InitNoticeOne("t", "text", null, "OK"));
        Run(0.2f);
        Assert.Equal(UI_SkinID.UI_Shop, ui.GetCurUISkinID());
        Assert.Equal("text", NoticeProxy.Instance.mView._this.transform.Find("content").GetComponent<UILabel>().text);
        NoticeProxy notice = NoticeProxy.Instance;
        ui.CloseUI(UI_SkinID.UI_Notice);
        Assert.Null(ui.GetUI(UI_SkinID.UI_Notice));
        ui.ShowPopUI<NoticeProxy>(UI_SkinID.UI_Notice);
        Run(0.2f);
        Assert.NotSame(notice, ui.GetUI(UI_SkinID.UI_Notice).m_ViewBaseProxy); // a closed pop-up, made afresh
        ui.CloseUI(UI_SkinID.UI_Notice);
        Assert.Equal(UI_SkinID.UI_Shop, ui.GetCurUISkinID());
        var menu = (TestScreen)ui.GetUI(UI_SkinID.UI_Menu).m_ViewBaseProxy;
        var shop = (TestScreen)ui.GetUI(UI_SkinID.UI_Shop).m_ViewBaseProxy;
        ui.CloseUI(UI_SkinID.UI_Shop);
        Assert.False(ui.CheckUIOpenBySkinID(UI_SkinID.UI_Shop));
        Assert.Equal(UI_SkinID.UI_Menu, ui.GetCurUISkinID());
        // One open at init and a second when closing the shop uncovered the menu again.
        Assert.Equal(2, menu.opens);
        ui.ShowUI<OtherScreen>(UI_SkinID.UI_Shop, UIAnchorType.Center);
        Assert.Same(shop, ui.GetUI(UI_SkinID.UI_Shop).m_ViewBaseProxy); // the closed screen, shown again
        // Still 2: one open at init and one now, since the kept proxy's count was not reset by
        // CloseUI.
        Assert.Equal(2, shop.opens);
    }

    [Fact]
    public void ClearAllKeepsThePopUpsOnlyWhenAsked()
    {
        UIManager ui = Start();
        ui.ShowUI<TestScreen>(UI_SkinID.UI_Menu, UIAnchorType.Center);
        ui.ShowPopUI<TipsProxy>(UI_SkinID.UI_Tips);
        Run(0.2f);
        // With false only screens go; the tips pop-up survives until the parameterless call, after
        // which no UIPanel is left under the centre anchor.
        ui.ClearAll(false);
        Assert.Null(ui.GetUI(UI_SkinID.UI_Menu));
        Assert.NotNull(ui.GetUI(UI_SkinID.UI_Tips));
        ui.ClearAll();
        Run(0.1f);
        Assert.Null(ui.GetUI(UI_SkinID.UI_Tips));
        Assert.Empty(ui.GetUIAnchor(UIAnchorType.Center).GetComponentsInChildren<UIPanel>());
    }

    [Fact]
    public void AnEventRemovedIsNotRaised()
    {
        int raised = 0;
        // The listener adds the dispatched int, so 2 alone means the later dispatch of 5 reached
        // no one after removal.
        EventManager.Action listener = o => raised += (int)o;
        EventManager.Instance.AddEventListener(GameEventDefine.Action_JiHe, listener);
        EventManager.Instance.DispachEvent(GameEventDefine.Action_JiHe, 2);
        EventManager.Instance.RemoveEventListener(GameEventDefine.Action_JiHe, listener);
        EventManager.Instance.DispachEvent(GameEventDefine.Action_JiHe, 5);
        Assert.Equal(2, raised);
    }

    [Fact]
    public void ATimedEventFiresOnceAfterItsDelay()
    {
        Start();
        int fired = 0;
        TimeEventManger.Instance.AddTimeEvent(1f, () => fired++);
        Run(0.9f);
        Assert.Equal(0, fired);
        Run(0.3f);
        Assert.Equal(1, fired);
    }
}
