using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// The world-space panel of name bars over snakes, towers and crystals: each bar is a copy of the
/// panel's template for its kind, placed under the panel's root.
/// </summary>
public class NamePanelProxy : BaseViewProxy
{
    public static NamePanelProxy Instance;

    private Transform mRoot;
    private GameObject mSnakeName;
    private GameObject mTowerName;
    private GameObject mCrystalName;
    private Dictionary<int, FightSceneNameViewBase> mItems = new Dictionary<int, FightSceneNameViewBase>();

    public override void OnInit(GameObject obj)
    {
        mView = new BaseScriptView(obj);
        mRoot = mView._viewSkin.GetSingleProperty("_root") as Transform;
        mSnakeName = mView._viewSkin.GetSingleProperty("_snakeName") as GameObject;
        mTowerName = mView._viewSkin.GetSingleProperty("_towerName") as GameObject;
        mCrystalName = mView._viewSkin.GetSingleProperty("_crystalName") as GameObject;
        Instance = this;
        OnOpen();
    }

    private GameObject NewItem(GameObject template)
    {
        GameObject go = Object.Instantiate(template) as GameObject;
        go.transform.parent = mRoot;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        return go;
    }

    /// <summary>Hands a new bar to over on the next frame, as a loaded one would come.</summary>
    private void Later(GameObject template, LoadResourceAndInstantiateFinish over, params object[] args)
    {
        LaterItem item = new LaterItem();
        item.go = NewItem(template);
        item.over = over;
        item.args = args;
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(0f, item.Run, 0f, true);
    }

    /// <summary>A new bar and the callback it goes to.</summary>
    private class LaterItem
    {
        public GameObject go;
        public LoadResourceAndInstantiateFinish over;
        public object[] args;

        public void Run()
        {
            over(go, args);
        }
    }

    public FightNameItemProxy AddSnakeNameUI(SnakeBase snake, bool showHp, bool enemy)
    {
        FightNameItemProxy item = new FightNameItemProxy();
        item.OnInit(NewItem(mSnakeName));
        if (enemy)
        {
            item.SetNameColor("FF5A5A");
        }
        else
        {
            item.SetNameColor("FFFFFF");
        }
        if (!showHp)
        {
            item.HidenHp();
        }
        return item;
    }

    /// <summary>over gets the bar and [parent].</summary>
    public void AddTowerNameUI(LoadResourceAndInstantiateFinish over)
    {
        Later(mTowerName, over, mRoot);
    }

    /// <summary>over gets the bar and [parent, cur hp, max hp].</summary>
    public void AddGuideTowerNameUI(float curhp, float maxhp, LoadResourceAndInstantiateFinish over)
    {
        Later(mTowerName, over, mRoot, curhp, maxhp);
    }

    /// <summary>over gets the bar and [position, data, parent].</summary>
    public void AddCrystalNameUI(Vector3 pos, PsMapCrystal data, LoadResourceAndInstantiateFinish over)
    {
        Later(mCrystalName, over, pos, data, mRoot);
    }

    /// <summary>over gets the bar and [position, cur hp, parent, cur shield, max shield, max hp, camp].</summary>
    public void AddGuideCrystalNameUI(Vector3 pos, float curhp, float maxhp, float curshield, float maxshield, PsCampType camp, LoadResourceAndInstantiateFinish over)
    {
        Later(mCrystalName, over, pos, curhp, mRoot, curshield, maxshield, maxhp, camp);
    }

    public void AddItem(int elementId, FightSceneNameViewBase item)
    {
        mItems[elementId] = item;
    }

    public override void OnDestroy()
    {
        mItems.Clear();
        if (Instance == this)
        {
            Instance = null;
        }
        base.OnDestroy();
    }
}
