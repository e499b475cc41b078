/*
 * Holds the activity panel's widgets, bound from its skin when the view is built. They include the
 * background texture, the button and mission scroll views with grids and parents, and the
 * description, time and title labels. There are also NGUI alpha and position tweens, the exit
 * object, and the _MissonPre and _ClickBtnPre objects. No logic lives here; other code reads the
 * public fields directly.
 */
using UnityEngine;
using FrameBase;

public class ActivityPanelView : BaseScriptView
{
    public UITexture _bg;
    public UIScrollView _btnSv;
    public UIGrid _btngrid;
    public UIScrollView _missonSv;
    public UIGrid _missongrid;
    public UILabel _des;
    public UILabel _time;
    public UIPanel _thispanel;
    public TweenAlpha _bgtween;
    public TweenPosition _tweenpos;
    public GameObject _Exit;
    public Transform _btnparent;
    public Transform _missonparent;
    public UILabel _LabelActTime;
    public UILabel _LabelActDes;
    public UILabel _LabTitle;
    public GameObject _MissonPre;
    public GameObject _ClickBtnPre;
    /// <summary>
    /// Each field is fetched by a key equal to its name. The `as` cast yields null rather than
    /// throwing when the stored object is of another type, so a mismatched skin surfaces later as a
    /// null reference.
    /// </summary>
    public ActivityPanelView(GameObject viewObj) : base(viewObj)
	{
       _bg = _viewSkin.GetSingleProperty ("_bg") as UITexture;
       _btnSv = _viewSkin.GetSingleProperty ("_btnSv") as UIScrollView;
       _btngrid = _viewSkin.GetSingleProperty ("_btngrid") as UIGrid;
       _missonSv = _viewSkin.GetSingleProperty ("_missonSv") as UIScrollView;
       _missongrid = _viewSkin.GetSingleProperty ("_missongrid") as UIGrid;
       _des = _viewSkin.GetSingleProperty ("_des") as UILabel;
       _time = _viewSkin.GetSingleProperty ("_time") as UILabel;
       _thispanel = _viewSkin.GetSingleProperty ("_thispanel") as UIPanel;
       _bgtween = _viewSkin.GetSingleProperty ("_bgtween") as TweenAlpha;
       _tweenpos = _viewSkin.GetSingleProperty ("_tweenpos") as TweenPosition;
       _Exit = _viewSkin.GetSingleProperty ("_Exit") as GameObject;
       _btnparent = _viewSkin.GetSingleProperty ("_btnparent") as Transform;
       _missonparent = _viewSkin.GetSingleProperty ("_missonparent") as Transform;
       _LabelActTime = _viewSkin.GetSingleProperty ("_LabelActTime") as UILabel;
       _LabelActDes = _viewSkin.GetSingleProperty ("_LabelActDes") as UILabel;
       _LabTitle = _viewSkin.GetSingleProperty ("_LabTitle") as UILabel;
       _MissonPre = _viewSkin.GetSingleProperty ("_MissonPre") as GameObject;
       _ClickBtnPre = _viewSkin.GetSingleProperty ("_ClickBtnPre") as GameObject;
	}
    

    public override void Dispose()
    {
        base.Dispose();
    }
}
