/*
 * Holds the widgets of a fabrication screen, each looked up by name from the view skin. The
 * constructor fills every public field once, reading _viewSkin after the base constructor has run.
 * Code that drives the screen then reads these fields, and Dispose adds nothing beyond the base
 * cleanup.
 */
using UnityEngine;

public class FabricationView : BaseScriptView
{
    /// <summary>
    /// There are three slots for each of three colour groups, named exactly as the skin entries
    /// they come from.
    /// </summary>
    public GameObject       _blueitem0;
    public GameObject       _blueitem1;
    public GameObject       _blueitem2;
    public GameObject       _yellowitem0;
    public GameObject       _yellowitem1;
    public GameObject       _yellowitem2;
    public GameObject       _greenitem0;
    public GameObject       _greenitem1;
    public GameObject       _greenitem2;
    /// <summary>
    /// One list group: a background, scroll view, grid, count label and twelve fixed item slots.
    /// Showing more entries needs new fields and matching skin entries.
    /// </summary>
    public GameObject       _propertybg;
    public UIScrollView     _prosv;
    public UIGrid           _progrid;
    public UILabel          _prorunenum;
    public GameObject       _proitem0;
    public GameObject       _proitem1;
    public GameObject       _proitem2;
    public GameObject       _proitem3;
    public GameObject       _proitem4;
    public GameObject       _proitem5;
    public GameObject       _proitem6;
    public GameObject       _proitem7;
    public GameObject       _proitem8;
    public GameObject       _proitem9;
    public GameObject       _proitem10;
    public GameObject       _proitem11;
    public GameObject       _getrunebtn;
    /// <summary>
    /// A second list group: a background, scroll view, grid, the _thischaitem entry, ten fixed
    /// slots and a description label.
    /// </summary>
    public GameObject       _changebg;
    public UIScrollView     _chasv;
    public UIGrid           _chagrid;
    public GameObject       _thischaitem;
    public GameObject       _chaitem0;
    public GameObject       _chaitem1;
    public GameObject       _chaitem2;
    public GameObject       _chaitem3;
    public GameObject       _chaitem4;
    public GameObject       _chaitem5;
    public GameObject       _chaitem6;
    public GameObject       _chaitem7;
    public GameObject       _chaitem8;
    public GameObject       _chaitem9;
    public UILabel          _changedes;
    public GameObject       _thisbg;

    /// <summary>
    /// Controls for choosing and setting up rune pages. _replacePanel is the only UIPanel field, so
    /// its depth can be changed directly.
    /// </summary>
    public GameObject       _RuneDeployBtn;
    public UILabel          _RunePageName;
    public GameObject       _RunePageBtn;
    public GameObject       _RunePageSlectPanel;
    public GameObject       _RunePageDeployPanel;
    public UIPanel          _replacePanel;

    public FabricationView(GameObject viewObj) : base(viewObj)
    {
        // Each lookup uses the exact skin property name. The as cast gives null instead of
        // throwing when the stored object has another type or is null, so a renamed skin entry
        // only shows up later as a NullReferenceException where the field is used.
        _blueitem0 = _viewSkin.GetSingleProperty("_blueitem0") as GameObject;
        _blueitem1 = _viewSkin.GetSingleProperty("_blueitem1") as GameObject;
        _blueitem2 = _viewSkin.GetSingleProperty("_blueitem2") as GameObject;
        _yellowitem0 = _viewSkin.GetSingleProperty("_yellowitem0") as GameObject;
        _yellowitem1 = _viewSkin.GetSingleProperty("_yellowitem1") as GameObject;
        _yellowitem2 = _viewSkin.GetSingleProperty("_yellowitem2") as GameObject;
        _greenitem0 = _viewSkin.GetSingleProperty("_greenitem0") as GameObject;
        _greenitem1 = _viewSkin.GetSingleProperty("_greenitem1") as GameObject;
        _greenitem2 = _viewSkin.GetSingleProperty("_greenitem2") as GameObject;
        _propertybg = _viewSkin.GetSingleProperty("_propertybg") as GameObject;
        // Typed fields are cast to their NGUI component type, so the skin must store the component
        // itself, not its GameObject, or the field stays null.
        _prosv = _viewSkin.GetSingleProperty("_prosv") as UIScrollView;
        _progrid = _viewSkin.GetSingleProperty("_progrid") as UIGrid;
        _prorunenum = _viewSkin.GetSingleProperty("_prorunenum") as UILabel;
        _proitem0 = _viewSkin.GetSingleProperty("_proitem0") as GameObject;
        _proitem1 = _viewSkin.GetSingleProperty("_proitem1") as GameObject;
        _proitem2 = _viewSkin.GetSingleProperty("_proitem2") as GameObject;
        _proitem3 = _viewSkin.GetSingleProperty("_proitem3") as GameObject;
        _proitem4 = _viewSkin.GetSingleProperty("_proitem4") as GameObject;
        _proitem5 = _viewSkin.GetSingleProperty("_proitem5") as GameObject;
        _proitem6 = _viewSkin.GetSingleProperty("_proitem6") as GameObject;
        _proitem7 = _viewSkin.GetSingleProperty("_proitem7") as GameObject;
        _proitem8 = _viewSkin.GetSingleProperty("_proitem8") as GameObject;
        _proitem9 = _viewSkin.GetSingleProperty("_proitem9") as GameObject;
        _proitem10 = _viewSkin.GetSingleProperty("_proitem10") as GameObject;
        _proitem11 = _viewSkin.GetSingleProperty("_proitem11") as GameObject;
        _getrunebtn = _viewSkin.GetSingleProperty("_getrunebtn") as GameObject;
        _changebg = _viewSkin.GetSingleProperty("_changebg") as GameObject;
        _chasv = _viewSkin.GetSingleProperty("_chasv") as UIScrollView;
        _chagrid = _viewSkin.GetSingleProperty("_chagrid") as UIGrid;
        _thischaitem = _viewSkin.GetSingleProperty("_thischaitem") as GameObject;
        _chaitem0 = _viewSkin.GetSingleProperty("_chaitem0") as GameObject;
        _chaitem1 = _viewSkin.GetSingleProperty("_chaitem1") as GameObject;
        _chaitem2 = _viewSkin.GetSingleProperty("_chaitem2") as GameObject;
        _chaitem3 = _viewSkin.GetSingleProperty("_chaitem3") as GameObject;
        _chaitem4 = _viewSkin.GetSingleProperty("_chaitem4") as GameObject;
        _chaitem5 = _viewSkin.GetSingleProperty("_chaitem5") as GameObject;
        _chaitem6 = _viewSkin.GetSingleProperty("_chaitem6") as GameObject;
        _chaitem7 = _viewSkin.GetSingleProperty("_chaitem7") as GameObject;
        _chaitem8 = _viewSkin.GetSingleProperty("_chaitem8") as GameObject;
        _chaitem9 = _viewSkin.GetSingleProperty("_chaitem9") as GameObject;
        _changedes = _viewSkin.GetSingleProperty("_changedes") as UILabel;
        _thisbg = _viewSkin.GetSingleProperty("_thisbg") as GameObject;

        // The rune page controls are looked up last, after both list groups and the colour slots.
        _RuneDeployBtn = _viewSkin.GetSingleProperty("_RuneDeployBtn") as GameObject;
        _RunePageName = _viewSkin.GetSingleProperty("_RunePageName") as UILabel;
        _RunePageBtn = _viewSkin.GetSingleProperty("_RunePageBtn") as GameObject;
        _RunePageSlectPanel = _viewSkin.GetSingleProperty("_RunePageSlectPanel") as GameObject;
        _RunePageDeployPanel = _viewSkin.GetSingleProperty("_RunePageDeployPanel") as GameObject;
        _replacePanel = _viewSkin.GetSingleProperty("_replacePanel") as UIPanel;
    }

    public override void Dispose()
    {
        // Only defers to the base class; none of the fields are cleared here, so they keep their
        // references.
        base.Dispose();
    }
}
