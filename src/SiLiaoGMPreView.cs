/*
 * Fetches four named entries from the view skin as plain GameObjects for a head, a head frame, a
 * name and a red marker. Disposal defers to the base.
 */
using UnityEngine;


public class SiLiaoGMPreView : BaseScriptView
{
    public GameObject _headspr;
    public GameObject _headframspr;
    public GameObject _name;
    public GameObject _redspr;
    public SiLiaoGMPreView(GameObject viewObj)
        : base(viewObj)
    {
        // The "as GameObject" casts yield null for any entry that is missing or is not a
        // GameObject.
        _headspr = _viewSkin.GetSingleProperty("_headspr") as GameObject;
        _headframspr = _viewSkin.GetSingleProperty("_headframspr") as GameObject;
        _name = _viewSkin.GetSingleProperty("_name") as GameObject;
        _redspr = _viewSkin.GetSingleProperty("_redspr") as GameObject;
    }

    public override void Dispose()
    {
        base.Dispose();
    }
}
