/*
 * Shows a sprite tip that grows in place through a scale tween and then closes. TipsSprProxy
 * builds a TipsSprView, which takes its sprite and TweenScale from the skin by name. SetData picks
 * a size by type, sets the sprite name and opens; SetItemNumOneData opens with a fixed sprite.
 * OnOpen resets the position and scale, replays the tween and hooks OnClose to its end.
 * TipsSprViewData has only empty message and data methods.
 */
using UnityEngine;
using FrameBase;

public class TipsSprView : BaseScriptView
{

    public UISprite _Spr;
    public TweenScale _TweenScale;


    public TipsSprView(GameObject viewObj) : base(viewObj)
    {
        this._Spr = base._viewSkin.GetSingleProperty("_Spr") as UISprite;
        this._TweenScale = base._viewSkin.GetSingleProperty("_TweenScale") as TweenScale;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}


public class TipsSprViewData : IMessageHandler, IUIData
{
    public TipsSprViewData()
    {
    }

    public void RegistMessageHandler()
    {
    }

    public void UnRegistMessageHandler()
    {
    }

    public void HandleMessage(object message, int id)
    {
    }
}


public class TipsSprProxy : BaseViewProxy
{
    public static TipsSprProxy Instance;
    private TipsSprView mTipsSprView;

    /// <summary>
    /// Holds the last type given to SetData; only 1 and 2 pick a size.
    /// </summary>
    private int TipsType;
    private Vector2 type1Size = new Vector2(700, 184);
    private Vector2 type2Size = new Vector2(389, 194);


    public TipsSprProxy()
    {
        
    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new TipsSprView(obj);
        this.mTipsSprView = this.mView as TipsSprView;
        Instance = this;
        OnClose();
    }

    /// <summary>
    /// Returns early when the view or sprite is null, which is the case before OnInit and after
    /// OnDestroy. Type 1 gives 700 x 184 and type 2 gives 389 x 194. Any other type keeps the size
    /// from before.
    /// </summary>
    public void SetData(string id,int type = 1)
    {
        if (mTipsSprView == null || mTipsSprView._Spr == null)
        {
            return;
        }
        this.TipsType = type;
        if (TipsType == 1)
        {
            mTipsSprView._Spr.width = (int)type1Size.x;
            mTipsSprView._Spr.height = (int)type1Size.y;
        }
        else if (TipsType == 2)
        {
            mTipsSprView._Spr.width = (int)type2Size.x;
            mTipsSprView._Spr.height = (int)type2Size.y;
        }

        mTipsSprView._Spr.spriteName = id;
        OnOpen();

    }

    public void SetItemNumOneData()
    {
        // OnOpen runs first here and the sprite name is set after it, both in the same call.
        OnOpen();
        mTipsSprView._Spr.spriteName = "zd_cwdy";
    }

    public override void OnOpen()
    {

        Vector3 pos1 = CommonUtil.V3Zero;
        pos1.y = 150f;
        mTipsSprView._Spr.transform.localPosition = pos1;
        // Scale starts at zero so the sprite stays invisible until the tween grows it.
        mTipsSprView._Spr.transform.localScale = CommonUtil.V3Zero;
        // ResetToBeginning is needed so the tween plays again on a repeat open.
        mTipsSprView._TweenScale.ResetToBeginning();
        mTipsSprView._TweenScale.PlayForward();

        EventDelegate.Add(mTipsSprView._TweenScale.onFinished, OnClose);
        base.OnOpen();
    }

    public override void OnClose()
    {
        
        base.OnClose();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        this.mTipsSprView = null;
    }


}
