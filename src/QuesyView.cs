/*
 * Holds the widgets of the daily-task screen, each fetched once in the constructor from the view
 * skin under a name equal to its field name. Because each fetch uses "as", a missing entry or one
 * of another type leaves that field null instead of throwing. The fields numbered 1 to 4 form four
 * parallel sets, one per chest on the liveness bar: a sprite, a box sprite, an effect transform
 * and a label that share a number. The class holds no logic; the code that drives the screen reads
 * these fields directly.
 */
using UnityEngine;

/// <summary>
/// Daily tasks: the task rows in a wrap, the liveness bar and its four chests.
/// </summary>
public class QuesyView : BaseScriptView
{
    /// <summary>
    /// This is the wrap component that lays out the task rows inside _ScrollViewPanel.
    /// </summary>
    public TastWrap _TaskWrap;
    public UIScrollView _ScrollViewPanel;
    public GameObject _Item0;
    public GameObject _Item1;
    public GameObject _Item2;
    public GameObject _Item3;
    public GameObject _Item4;
    /// <summary>
    /// The progress sprite and its background sprite are kept separately, so the fill can be
    /// changed without touching the track.
    /// </summary>
    public UISprite _HydProgress;
    public UISprite _HydProgressbg;
    public UILabel _HydValueLab;
    public UISprite _hydSpr1;
    public UISprite _hydSpr2;
    public UISprite _hydSpr3;
    public UISprite _hydSpr4;
    public UISprite _HydBox1;
    public UISprite _HydBox2;
    public UISprite _HydBox3;
    public UISprite _HydBox4;
    public Transform _HydEffect1;
    public Transform _HydEffect2;
    public Transform _HydEffect3;
    public Transform _HydEffect4;
    public UILabel _BoxLab1;
    public UILabel _BoxLab2;
    public UILabel _BoxLab3;
    public UILabel _BoxLab4;

    public QuesyView(GameObject viewObj)
        : base(viewObj)
    {
        // This lookup casts straight to TastWrap, so the skin entry must be that component itself,
        // not the GameObject that holds it.
        _TaskWrap = _viewSkin.GetSingleProperty("_TaskWrap") as TastWrap;
        _ScrollViewPanel = _viewSkin.GetSingleProperty("_ScrollViewPanel") as UIScrollView;
        _Item0 = _viewSkin.GetSingleProperty("_Item0") as GameObject;
        _Item1 = _viewSkin.GetSingleProperty("_Item1") as GameObject;
        _Item2 = _viewSkin.GetSingleProperty("_Item2") as GameObject;
        _Item3 = _viewSkin.GetSingleProperty("_Item3") as GameObject;
        _Item4 = _viewSkin.GetSingleProperty("_Item4") as GameObject;
        _HydProgress = _viewSkin.GetSingleProperty("_HydProgress") as UISprite;
        _HydProgressbg = _viewSkin.GetSingleProperty("_HydProgressbg") as UISprite;
        _HydValueLab = _viewSkin.GetSingleProperty("_HydValueLab") as UILabel;
        _hydSpr1 = _viewSkin.GetSingleProperty("_hydSpr1") as UISprite;
        _hydSpr2 = _viewSkin.GetSingleProperty("_hydSpr2") as UISprite;
        _hydSpr3 = _viewSkin.GetSingleProperty("_hydSpr3") as UISprite;
        _hydSpr4 = _viewSkin.GetSingleProperty("_hydSpr4") as UISprite;
        _HydBox1 = _viewSkin.GetSingleProperty("_HydBox1") as UISprite;
        _HydBox2 = _viewSkin.GetSingleProperty("_HydBox2") as UISprite;
        _HydBox3 = _viewSkin.GetSingleProperty("_HydBox3") as UISprite;
        _HydBox4 = _viewSkin.GetSingleProperty("_HydBox4") as UISprite;
        _HydEffect1 = _viewSkin.GetSingleProperty("_HydEffect1") as Transform;
        _HydEffect2 = _viewSkin.GetSingleProperty("_HydEffect2") as Transform;
        _HydEffect3 = _viewSkin.GetSingleProperty("_HydEffect3") as Transform;
        _HydEffect4 = _viewSkin.GetSingleProperty("_HydEffect4") as Transform;
        _BoxLab1 = _viewSkin.GetSingleProperty("_BoxLab1") as UILabel;
        _BoxLab2 = _viewSkin.GetSingleProperty("_BoxLab2") as UILabel;
        _BoxLab3 = _viewSkin.GetSingleProperty("_BoxLab3") as UILabel;
        _BoxLab4 = _viewSkin.GetSingleProperty("_BoxLab4") as UILabel;
    }

    /// <summary>
    /// Dispose adds nothing and only defers to the base view.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
    }
}
