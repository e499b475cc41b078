/*
 * Gathers the widgets for a list row by name from the view skin. These are head and frame sprites,
 * name and grade labels, a grade sprite, a sex sprite, and GameObjects for a red marker, a button,
 * a click area, delete and relation. Disposal defers to the base.
 */
using UnityEngine;

public class SiliaoPreView : BaseScriptView
{
    public UISprite _head;
    public UISprite _headfram;
    public UILabel _name;
    public UILabel _grade;
    public UISprite _gradespr;
    public GameObject _red;
    public GameObject _btnpre;
    public GameObject _Click;
    public GameObject _Delet;
    public GameObject _Relation;
    public UISprite _sex;
    public SiliaoPreView(GameObject viewObj)
        : base(viewObj)
    {
        // Each lookup uses "as", so a missing or wrongly typed entry leaves its field null.
        _head = _viewSkin.GetSingleProperty("_head") as UISprite;
        _headfram = _viewSkin.GetSingleProperty("_headfram") as UISprite;
        _name = _viewSkin.GetSingleProperty("_name") as UILabel;
        _grade = _viewSkin.GetSingleProperty("_grade") as UILabel; 
        _gradespr = _viewSkin.GetSingleProperty("_gradespr") as UISprite;
        _red = _viewSkin.GetSingleProperty("_red") as GameObject;
        _btnpre = _viewSkin.GetSingleProperty("_btnpre") as GameObject;
        _Click = _viewSkin.GetSingleProperty("_Click") as GameObject;
        _Delet = _viewSkin.GetSingleProperty("_Delet") as GameObject;
        _Relation = _viewSkin.GetSingleProperty("_Relation") as GameObject;
        _sex = _viewSkin.GetSingleProperty("_sex") as UISprite;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
