/*
 * Holds the season popup's widget references for PopSeasonProxy: the four page roots, their
 * titles, grade sprites and labels, the continue buttons, the ranking grid, and the tweens whose
 * finish callbacks order each page's reveal. The constructor fetches each widget from the skin
 * using a key equal to its field name.
 */
using UnityEngine;
using Protocol;
using FrameBase;


public class PopSeasonView : BaseScriptView
{
	/// <summary>
	/// The proxy resizes this background to cover the screen.
	/// </summary>
	public UISprite _bg;

	public GameObject _finalbtn;

	public GameObject _firstgoon;

	public GameObject _secondgoon;

	public GameObject _thirdgoon;

	/// <summary>
	/// Page roots. When changing page the proxy activates one and deactivates the rest;
	/// OnClickThird hides all four while the reward popup is up.
	/// </summary>
	public GameObject _firsfBG;

	public GameObject _SecondBG;

	public GameObject _ThirdBG;

	public GameObject _FinalBG;

	public UILabel _FirstName;

	public UISprite _FirstGradeSpr;

	public UILabel _FirstGradeLab;

	public UILabel _lab1;
	public UILabel _lab2;
	public UILabel _lab3;
	public UILabel _lab4;

	public UILabel _finalName;

	public UISprite _finalGradeSpr;

	public UILabel _finalGradeLab;

	/// <summary>
	/// 第三个页面
	/// </summary>
	public UILabel _thirdName;

	/// <summary>
	/// Each child becomes a RankPreProxy row, so the child count sets how many ranks can show.
	/// </summary>
	public UIGrid _thirdGrid;

	public TweenPosition _firstTweenPos;

	public TweenScale _firstTweenSca;

	public GameObject _firstTweenFinshOpen1;

	public GameObject _firstTweenFinshOpen2;

	/// <summary>
	/// When this scale tween finishes, the proxy shows the first-page effect, grade label and
	/// continue button.
	/// </summary>
	public TweenScale _firstTweenGreade;

	public TweenPosition _thirdTweenPos;

	public TweenScale _finalTweenSca;

	public TweenPosition _finalTweenPos;

	public GameObject _FinalTweenFinshOpen1;

	public TweenScale _finalTweenGrade;

	/// <summary>
	/// Its depth is passed to the reward popup.
	/// </summary>
	public UIPanel _ThisPanel;
    

	public PopSeasonView(GameObject viewObj)
		: base(viewObj)
	{
		// Each lookup casts with as, so an entry of another type leaves its field null.
		_bg = _viewSkin.GetSingleProperty("_bg") as UISprite;
		_finalbtn = _viewSkin.GetSingleProperty("_finalbtn") as GameObject;
		_firstgoon = _viewSkin.GetSingleProperty("_firstgoon") as GameObject;
		_secondgoon = _viewSkin.GetSingleProperty("_secondgoon") as GameObject;
		_thirdgoon = _viewSkin.GetSingleProperty("_thirdgoon") as GameObject;
		_firsfBG = _viewSkin.GetSingleProperty("_firsfBG") as GameObject;
		_SecondBG = _viewSkin.GetSingleProperty("_SecondBG") as GameObject;
		_ThirdBG = _viewSkin.GetSingleProperty("_ThirdBG") as GameObject;
		_FinalBG = _viewSkin.GetSingleProperty("_FinalBG") as GameObject;
		_FirstName = _viewSkin.GetSingleProperty("_FirstName") as UILabel;
		_FirstGradeSpr = _viewSkin.GetSingleProperty("_FirstGradeSpr") as UISprite;
		_FirstGradeLab = _viewSkin.GetSingleProperty("_FirstGradeLab") as UILabel;
		_lab1 = _viewSkin.GetSingleProperty("_lab1") as UILabel;
		_lab2 = _viewSkin.GetSingleProperty("_lab2") as UILabel;
		_lab3 = _viewSkin.GetSingleProperty("_lab3") as UILabel;
		_lab4 = _viewSkin.GetSingleProperty("_lab4") as UILabel;
		_finalName = _viewSkin.GetSingleProperty("_finalName") as UILabel;
		_finalGradeSpr = _viewSkin.GetSingleProperty("_finalGradeSpr") as UISprite;
		_finalGradeLab = _viewSkin.GetSingleProperty("_finalGradeLab") as UILabel;
		_thirdName = _viewSkin.GetSingleProperty("_thirdName") as UILabel;
		_thirdGrid = _viewSkin.GetSingleProperty("_thirdGrid") as UIGrid;
		_firstTweenPos = _viewSkin.GetSingleProperty("_firstTweenPos") as TweenPosition;
		_firstTweenSca = _viewSkin.GetSingleProperty("_firstTweenSca") as TweenScale;
		_firstTweenFinshOpen1 = _viewSkin.GetSingleProperty("_firstTweenFinshOpen1") as GameObject;
		_firstTweenFinshOpen2 = _viewSkin.GetSingleProperty("_firstTweenFinshOpen2") as GameObject;
		_firstTweenGreade = _viewSkin.GetSingleProperty("_firstTweenGreade") as TweenScale;
		_thirdTweenPos = _viewSkin.GetSingleProperty("_thirdTweenPos") as TweenPosition;
		_finalTweenSca = _viewSkin.GetSingleProperty("_finalTweenSca") as TweenScale;
		_finalTweenPos = _viewSkin.GetSingleProperty("_finalTweenPos") as TweenPosition;
		_FinalTweenFinshOpen1 = _viewSkin.GetSingleProperty("_FinalTweenFinshOpen1") as GameObject;
		_finalTweenGrade = _viewSkin.GetSingleProperty("_finalTweenGrade") as TweenScale;
		_ThisPanel = _viewSkin.GetSingleProperty("_ThisPanel") as UIPanel;
	}

    public override void Dispose()
    {
        base.Dispose();
    }
}
