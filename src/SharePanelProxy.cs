/*
 * Builds the invite panel, stretches its background over the screen and wires three buttons.
 * Opening fills the today and total love labels from PlayerInfoManager. The share button hands the
 * welcome text and the player's name to ShareManager, and the empty CgRoleShare message is sent
 * only after a share the phone reports as done. The code button sends the typed gift code, or
 * shows a tip when the box is empty.
 */
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Invites friends by sharing through the phone; a share done is reported to the server
/// (CgRoleShare), which answers with the love counts (GcRoleShare, 1021). Also redeems a gift
/// code (CgCode, answered by GcCode 1146 in GlobalMessageHandler).
/// </summary>
public class SharePanelProxy : BaseViewProxy
{
    private const int CgRoleShareId = 1022;
    public static SharePanelProxy Instance;
    private SharePanelView mSharePanelView;

    public override void OnInit(GameObject obj)
    {
        mView = new SharePanelView(obj);
        mSharePanelView = mView as SharePanelView;
        // The background is sized in screen pixels times the UI scale and rounded up, so it covers
        // the whole screen at any resolution; e.g. a 1080-pixel-high screen at scale 1.5 gives a
        // height of 1620.
        float scale = UIManager.Instance.GetScalePre();
        mSharePanelView._bg.height = Mathf.CeilToInt(Screen.height * scale);
        mSharePanelView._bg.width = Mathf.CeilToInt(Screen.width * scale);
        UIEventListener.Get(mSharePanelView._exit).onClick += OnClickExit;
        UIEventListener.Get(mSharePanelView._shareBtn).onClick += OnClickShare;
        UIEventListener.Get(mSharePanelView._codeBtn).onClick += OnClickCode;
        Instance = this;
        OnOpen();
    }

    public override void OnOpen()
    {
        SetValue();
        base.OnOpen();
    }

    public void SetValue()
    {
        mSharePanelView._todayLab.text = Singleton<PlayerInfoManager>.Instance.Lovetoday.ToString();
        mSharePanelView._totalLab.text = Singleton<PlayerInfoManager>.Instance.Lovetotal.ToString();
    }

    private void OnClickShare(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // ShareManager keeps only one callback, so a second tap before the phone answers replaces
        // this one.
        ShareManager.Instance.Share(TextData.WelComeToGame, Singleton<PlayerInfoManager>.Instance.Name, OnShared);
    }

    private void OnShared(bool done)
    {
        // A cancelled or failed share reports nothing to the server.
        if (done)
        {
            Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgRoleShare>(CgRoleShareId);
        }
    }

    private void OnClickCode(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        string code = mSharePanelView._codeInput.value;
        if (string.IsNullOrEmpty(code))
        {
            TipsProxy.Instance.SetData(TextData.SearchQue1);
            return;
        }
        Singleton<NetMessageSendManager>.Instance.SendCode(code);
    }

    private void OnClickExit(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_SharePanel);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mSharePanelView = null;
        Instance = null;
    }
}
