/*
 * Shows a short text tip that slides upward and then closes. TipsProxy builds a TipsView from the
 * given object and takes widgets from its skin by name. Either SetData overload writes the text
 * and calls OnOpen. OnOpen sets the panel depth from UIManager's popup depth plus one, starts the
 * slide and hooks OnClose to the tween's end.
 */
using UnityEngine;
using FrameBase;

public class TipsView : BaseScriptView
{

    public GameObject _move;
    public UILabel _text;
    public Transform _Top;
    public UIPanel _depth;

    /// <summary>
    /// Each field is looked up by its name in the skin, and the "as" cast leaves it null when the
    /// entry is missing or of another type.
    /// </summary>
    public TipsView(GameObject viewObj) : base(viewObj)
    {
        this._move = base._viewSkin.GetSingleProperty("_move") as GameObject;
        this._text = base._viewSkin.GetSingleProperty("_text") as UILabel;
        this._Top = base._viewSkin.GetSingleProperty("_Top") as Transform;
        this._depth = base._viewSkin.GetSingleProperty("_depth") as UIPanel;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}


public class TipsProxy : BaseViewProxy
{
    public static TipsProxy Instance;

    private TipsView mTipsView;

    public TipsProxy()
    {

    }

    public override void OnInit(GameObject obj)
    {
        this.mView = new TipsView(obj);
        this.mTipsView = this.mView as TipsView;
        // Instance is set on every OnInit, so the last proxy set up is the one it refers to.
        Instance = this;
        // The close path runs right after setup, so nothing shows until SetData is called.
        OnClose();
    }

    public void SetData(string str)
    {
        mTipsView._text.text = str;
        OnOpen();
    }

    public void SetData(string str,int depth)
    {
        mTipsView._depth.depth = depth + 1;
        mTipsView._text.text = str;
        OnOpen();
    }

    public override void OnOpen()
    {
        // Adding one puts the tip just above the popup depth that UIManager reports.
        mTipsView._depth.depth = SingletonExtendMono<UIManager>.Instance.GetShowPopUIDepth() + 1;
        // The tip is reset to y = -300 on each open, and the tween moves it 150 units up to y =
        // -150 over 0.7 seconds.
        mTipsView._move.transform.localPosition = new Vector3(0, -300, 0);
        TweenPosition tween = TweenPosition.Begin(mTipsView._move, 0.7f, new Vector3(0, -150, 0));
        EventDelegate.Add(tween.onFinished, OnClose);
        base.OnOpen();
    }

    public override void OnClose()
    {
    
        base.OnClose();
    }
    public override void OnDestroy()
    {
        base.OnDestroy();
        this.mTipsView = null;
    }
    
    
}
