/*
 * Shows a full-screen waiting overlay whose text cycles through three waiting strings. OnOpen
 * registers UpDataTime with TimeEventManger at 1f and resets the text and mStep, and OnClose
 * removes that event. OnDestroy calls OnClose first, so no update reaches the released view.
 */
using FrameBase;
using UnityEngine;
using Communication;

public class LoadReceiveProxy : BaseViewProxy
{
    private LoadReceiveView mLoadReceiveView;

    /// <summary>
    /// 要等待的时间
    /// </summary>
    private int mStep;

    public override void OnInit(GameObject obj)
    {
        mView = new LoadReceiveView(obj);
        mLoadReceiveView = mView as LoadReceiveView;
        float _scalPer = UIManager.Instance.GetScalePre();
        mLoadReceiveView._bg.height = Mathf.CeilToInt(Screen.height * _scalPer);
        mLoadReceiveView._bg.width = Mathf.CeilToInt(Screen.width * _scalPer);
        mLoadReceiveView._bg.transform.localScale = Vector3.one;
        OnOpen();
    }


    public override void OnOpen()
    {
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, UpDataTime, 0, false, false);
        mLoadReceiveView._str.text = TextData.Waiting1;
        mStep = 0;
        base.OnOpen();
    }
    private void UpDataTime()
    {
        // Steps advance 0→1→2→0, so after OnOpen the text goes Waiting1, Waiting3, Waiting2,
        // Waiting1.
        if (mStep == 0)
        {
            mStep = 1;
            mLoadReceiveView._str.text = TextData.Waiting3;
        }
        else if (mStep == 1)
        {
            mStep = 2;
            mLoadReceiveView._str.text = TextData.Waiting2;
        }
        else if (mStep == 2)
        {
            mStep = 0;
            mLoadReceiveView._str.text = TextData.Waiting1;
        }
    }
    public override void OnClose()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpDataTime, false);
        base.OnClose();
    }


    public override void OnDestroy()
    {
        OnClose();
        base.OnDestroy();
        mLoadReceiveView = null;
    }
}
