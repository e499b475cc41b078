/*
 * Holds the info popup's widgets, each looked up by name from the view skin when the view is
 * built.
 */
using UnityEngine;

public class InfoView : BaseScriptView
{
	public GameObject _detailbtn;
	public GameObject _recordbtn;
	public UILabel _flower;
	public UILabel _fensi;
	public UISprite _head;
	public UISprite _headframe;
    public UISprite _sex;
   	public UILabel _name;
	public UISprite _grade;
	public UILabel _lical; 
    public UILabel _sign;
    public UISprite _guanzhu;
    public UILabel _guanzhulab;
   	public GameObject _chat;
    public GameObject _sendflower;
    public GameObject _exit;
    public TweenPosition _tweenPos;
    public UISprite _bg;
    public GameObject _black;

	/// <summary>
	/// Each key string matches its field name, and the `as` casts leave a field null when the skin
	/// has no entry of that name or holds a different type there, so a rename must change both the
	/// skin entry and the string here.
	/// </summary>
	public InfoView(GameObject viewObj) : base(viewObj)
    {
		_detailbtn = 		    _viewSkin.GetSingleProperty("_detailbtn") as GameObject;
		_recordbtn = 		    _viewSkin.GetSingleProperty("_recordbtn") as GameObject;
		_flower = 		        _viewSkin.GetSingleProperty("_flower") as UILabel;
		_fensi = 		        _viewSkin.GetSingleProperty("_fensi") as UILabel;
		_head = 		        _viewSkin.GetSingleProperty("_head") as UISprite;
		_headframe = 		    _viewSkin.GetSingleProperty("_headframe") as UISprite;
        _sex = 		            _viewSkin.GetSingleProperty("_sex") as UISprite;
		_name = 		        _viewSkin.GetSingleProperty("_name") as UILabel;
		_grade = 		        _viewSkin.GetSingleProperty("_grade") as UISprite;
		_lical = 		        _viewSkin.GetSingleProperty("_lical") as UILabel;
        _sign = 		        _viewSkin.GetSingleProperty("_sign") as UILabel;
        _guanzhu = 		        _viewSkin.GetSingleProperty("_guanzhu") as UISprite;
        _guanzhulab = 		    _viewSkin.GetSingleProperty("_guanzhulab") as UILabel;
 	    _chat = 		        _viewSkin.GetSingleProperty("_chat") as GameObject;
        _sendflower = 		    _viewSkin.GetSingleProperty("_sendflower") as GameObject;
        _exit = 		        _viewSkin.GetSingleProperty("_exit") as GameObject;
        _tweenPos = 		    _viewSkin.GetSingleProperty("_tweenPos") as TweenPosition;
        _bg = 		            _viewSkin.GetSingleProperty("_bg") as UISprite;
        _black = 		        _viewSkin.GetSingleProperty("_black") as GameObject;
	}

	public override void Dispose ()
	{
		base.Dispose ();
	}
}
