/*
 * Queues notice texts from Action_NoticeOne and shows them one at a time on a timer. OnNotice
 * starts the chain only while the view is closed. Each ShowNext shows the next text and schedules
 * itself again after ShowTime; an empty queue closes the view, ready for the next notice.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Shows the server's activity and common notices (Action_NoticeOne) one after another, each for
/// ShowTime seconds.
/// </summary>
public class BulltinNoticeProxy : BaseViewProxy
{
    private const float ShowTime = 5f;
    private BulltinNoticeView mBulltinNoticeView;
    private Queue<string> mNotices = new Queue<string>();

    public override void OnInit(GameObject obj)
    {
        mView = new BulltinNoticeView(obj);
        mBulltinNoticeView = mView as BulltinNoticeView;
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_NoticeOne, OnNotice);
        // Starts closed, so the first notice finds the view shut and begins the chain.
        OnClose();
    }

    private void OnNotice(object obj)
    {
        mNotices.Enqueue((obj as GcNoticeInfo).content);
        if (!mView.IsOpen())
        {
            ShowNext();
        }
    }

    private void ShowNext()
    {
        // Clears any pending timer first, so at most one ShowNext is ever scheduled.
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ShowNext);
        if (mNotices.Count == 0)
        {
            OnClose();
            return;
        }
        mBulltinNoticeView._text.text = mNotices.Dequeue();
        // Set one above the top pop-up so the bar draws in front of it.
        mBulltinNoticeView._panel.depth = UIManager.Instance.GetShowPopUIDepth() + 1;
        OnOpen();
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(ShowTime, ShowNext);
    }

    public override void OnDestroy()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(ShowNext);
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_NoticeOne, OnNotice);
        base.OnDestroy();
        mBulltinNoticeView = null;
    }
}
