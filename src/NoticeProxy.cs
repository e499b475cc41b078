/*
 * Stores one notice's callbacks and data between setup and click. Set writes the texts, the
 * callbacks and the data, then reopens the view; each public setup then chooses which buttons
 * show. A click plays the button sound and closes the notice through UIManager, and only then runs
 * the matching callback with the data. Instance points at the live proxy and is cleared only when
 * that same proxy is destroyed.
 */
using FrameBase;
using UnityEngine;

/// <summary>
/// The notice pop-up. InitNotice asks with OK and cancel; InitNoticeOne tells with OK, and a close
/// button when a close callback is given. A button closes the notice, then calls its callback
/// with the data given.
/// </summary>
public class NoticeProxy : BaseViewProxy
{
    public static NoticeProxy Instance;

    private NoticeView mNoticeView;
    private NoticeCallBack mOk;
    private NoticeCallBack mCancel;
    private object mData;

    public override void OnInit(GameObject obj)
    {
        mView = new NoticeView(obj);
        mNoticeView = mView as NoticeView;
        Instance = this;
        // Assigned with = rather than +=, so each button has exactly this one handler. Cancel and
        // close share OnClickCancel, and so the same callback.
        UIEventListener.Get(mNoticeView._okBtn).onClick = OnClickOk;
        UIEventListener.Get(mNoticeView._cancelBtn).onClick = OnClickCancel;
        UIEventListener.Get(mNoticeView._closeBtn).onClick = OnClickCancel;
        OnOpen();
    }

    public void InitNotice(string title, string content, NoticeCallBack ok, string okText, string cancelText, object data = null, NoticeCallBack cancel = null)
    {
        Set(title, content, ok, okText, cancel, data);
        mNoticeView._cancelBtn.SetActive(true);
        mNoticeView._cancelLab.text = cancelText;
        // InitNotice hides the close button, leaving OK and cancel as the only answers.
        mNoticeView._closeBtn.SetActive(false);
    }

    public void InitNoticeOne(string title, string content, NoticeCallBack ok, string okText, NoticeCallBack close = null, object data = null)
    {
        Set(title, content, ok, okText, close, data);
        mNoticeView._cancelBtn.SetActive(false);
        // Without a close callback there is no close button, so OK is the only way to answer.
        mNoticeView._closeBtn.SetActive(close != null);
    }

    private void Set(string title, string content, NoticeCallBack ok, string okText, NoticeCallBack cancel, object data)
    {
        mNoticeView._title.text = title;
        mNoticeView._content.text = content;
        mNoticeView._okLab.text = okText;
        mOk = ok;
        mCancel = cancel;
        mData = data;
        OnOpen();
    }

    private void OnClickOk(GameObject go)
    {
        Answer(mOk);
    }

    private void OnClickCancel(GameObject go)
    {
        Answer(mCancel);
    }

    private void Answer(NoticeCallBack callBack)
    {
        // Read before CloseUI, so the callback gets this notice's data even if a new setup
        // replaces mData later.
        object data = mData;
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Notice);
        // A button given no callback just closes the notice.
        if (callBack != null)
        {
            callBack(data);
        }
    }

    public override void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
        base.OnDestroy();
        mNoticeView = null;
    }
}
