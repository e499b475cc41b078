/*
 * Binds a mission row's widgets from its skin by key: four reward slot objects, the claim,
 * go-finish and _okbtn buttons, and the description label. ActivityMissonPreProxy reads these
 * fields directly and toggles their active state. The view itself holds no logic.
 */
using UnityEngine;
using FrameBase;

public class ActivityMissonPreView : BaseScriptView
{
    public GameObject _item0;
    public GameObject _item1;
    public GameObject _item2;
    public GameObject _item3;
    public GameObject _getbtn;
    public GameObject _gofinishbtn;
    public UILabel _des;
    public GameObject _okbtn;
    public ActivityMissonPreView(GameObject viewObj) : base(viewObj)
	{
       _item0 = _viewSkin.GetSingleProperty ("_item0") as GameObject;
       _item1 = _viewSkin.GetSingleProperty ("_item1") as GameObject;
       _item2 = _viewSkin.GetSingleProperty ("_item2") as GameObject;
       _item3 = _viewSkin.GetSingleProperty ("_item3") as GameObject;
       _getbtn = _viewSkin.GetSingleProperty ("_getbtn") as GameObject;
       _gofinishbtn = _viewSkin.GetSingleProperty ("_gofinishbtn") as GameObject;
       _des = _viewSkin.GetSingleProperty ("_des") as UILabel;
       _okbtn = _viewSkin.GetSingleProperty ("_okbtn") as GameObject;
	}
    

    public override void Dispose()
    {
        base.Dispose();
    }
}
