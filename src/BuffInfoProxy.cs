/*
 * Shows one timed buff icon. SetBuff looks up the buff's sprite, makes the widgets visible and
 * registers UpdateTime as a one-second time event. Each UpdateTime call lowers the remaining count
 * by one and shrinks the icon's fill, and at zero HidenBuff fades the widgets out, removes the
 * time event and releases any effect attached to the player's snake. mUsing tells the owner
 * whether this slot currently shows a buff.
 */
using UnityEngine;
using FrameBase;
using Protocol;

public class BuffInfoProxy : BaseViewProxy
{
    private BuffInfoView mBuffInfoView;

    public bool mUsing = false;//是否使用中

    private Protocol.PsBuffInfo mData;

    private BuffData mBuffData;

    private EffectControl mEffectControl;

    private float Maxtime = 0;//总时间
    private float mCurTime = -1;//当前剩余时间

    public BuffInfoProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        mView = new BuffInfoView(obj);
        mBuffInfoView = mView as BuffInfoView;
        // An alpha of 0.004 leaves the widgets active but practically invisible; HidenBuff uses
        // the same value.
        mBuffInfoView._icon.alpha = 0.004f;
        mBuffInfoView._iconbg.alpha = 0.004f;
        mBuffInfoView._bg.alpha = 0.004f;

        OnOpen();
    }

    private void UpdateTime()
    {
        // Example: with Maxtime 5, the first call leaves 4 and a fill of 0.8, and the fifth call
        // reaches 0 and hides the buff.
        mCurTime--;

        if (mCurTime <= 0)
        {
            mUsing = false;
            HidenBuff();
            return;
        }
        mBuffInfoView._icon.fillAmount = mCurTime / Maxtime;
        //时间减去数值，当时间数值小于等于0时，隐藏图标
    }




    public void HidenBuff()
    {
        // Does nothing until SetBuff has stored data, so hiding an unused slot is harmless.
        if (mData != null)
        {
            mUsing = false;
            mBuffInfoView._icon.alpha = 0.004f;
            mBuffInfoView._iconbg.alpha = 0.004f;
            mBuffInfoView._bg.alpha = 0.004f;
            SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateTime, false);
            // When an effect was attached by LoadOver, the snake's reference to it is cleared
            // before the effect is handed back to SceneEffectManager.
            if (mEffectControl != null)
            {
                SnakeSelf selfsnake = Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase() as SnakeSelf;
                selfsnake.BuffEffect = null;
                Singleton<SceneEffectManager>.Instance.Put(mEffectControl);
                mEffectControl = null;
            }
        }
    }

    /// <summary>
    /// SetBuff must have been called first, because mData starts out null.
    /// </summary>
    public string GetID()
    {
        return mData.id;
    }

    public void SetBuff(Protocol.PsBuffInfo data)
    {
        mData = data;
        mBuffData = Singleton<BuffDataManager>.Instance.GetBuffData(mData.buffMetaId);
        mBuffInfoView._icon.spriteName = mBuffData.assert;
        mBuffInfoView._iconbg.spriteName = mBuffData.assert;
        // The duration is divided by 1000 to get the tick count, so 5000 becomes 5, and Maxtime
        // keeps that start value for the fill ratio.
        mCurTime = mData.duration/1000;//总时间
        Maxtime = mCurTime;
        mUsing = true;
        mBuffInfoView._icon.alpha = 1;
        mBuffInfoView._iconbg.alpha = 1;
        mBuffInfoView._bg.alpha = 1;
        mBuffInfoView._icon.fillAmount = 1;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, UpdateTime, 0, false, false);
    }

    /// <summary>
    /// Loader callback: the effect's name arrives as the first extra argument, and the effect is
    /// stored both here and on the player's snake, so HidenBuff can undo both.
    /// </summary>
    private void LoadOver(GameObject obj, object[] objs)
    {
        mEffectControl = obj.AddComponent<EffectControl>();  
        mEffectControl.Name = (string)objs[0];
        SnakeSelf selfsnake = Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase() as SnakeSelf;
        selfsnake.BuffEffect = mEffectControl;
    }







    public override void OnOpen()
    {
        base.OnOpen();
    }

    public override void OnClose()
    {
        SingletonExtendMono<TimeEventManger>.Instance.RemoveTimeEvent(UpdateTime, false);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        // OnClose runs first so the countdown stops before the view is released.
        OnClose();
        base.OnDestroy();
        mBuffInfoView = null;
    }
}
