/*
 * Drives a fight's load and tracks its buildings. StartLoading shows the loading popup and has the
 * scene load its static map. Its callback waits one second on the timer, then closes the popup and
 * tells the current fight scene that loading is over. UpdateBuilds keys towers and crystals by
 * server element id. It creates a GameObject from the map's tower rows the first time an id is
 * seen, and afterwards forwards only changed hp or shield as attribute updates. Find reads mScene,
 * so Init or StartLoading must set it first; Clear drops both maps and the scene.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Loads a fight behind the loading screen (the map's builds), then lets the scene start; makes
/// the server's towers and crystals and passes their health changes on.
/// </summary>
public class LoadingManger : Singleton<LoadingManger>
{
    private FightSceneInitManager mScene;
    /// <summary>
    /// Holds built towers by server element id. An id is present only after its GameObject has been
    /// placed.
    /// </summary>
    private Dictionary<int, Tower> mTowers = new Dictionary<int, Tower>();
    private Dictionary<int, Crystal> mCrystals = new Dictionary<int, Crystal>();

    public void Init()
    {
        mScene = Object.FindObjectOfType<FightSceneInitManager>();
    }

    public void StartLoading(PsRoomType type, FightSceneInitManager scene)
    {
        mScene = scene;
        SingletonExtendMono<UIManager>.Instance.ShowPopUI<ItemLoadingProxy>(UI_SkinID.UI_Loading, null);
        scene.LoadStaticMap(LoadOver);
    }

    /// <summary>The map is placed: the loading screen stays a second more (the fight's connection is made meanwhile).</summary>
    private void LoadOver(int index)
    {
        SingletonExtendMono<TimeEventManger>.Instance.AddTimeEvent(1f, Finish, 0f, true);
    }

    private void Finish()
    {
        SingletonExtendMono<UIManager>.Instance.CloseUI(UI_SkinID.UI_Loading);
        // LoadingOver runs only when the current scene is a FightSceneBase; otherwise only the
        // popup closes.
        FightSceneBase scene = SingletonExtendMono<GameSceneManager>.Instance.GetCurScene() as FightSceneBase;
        if (scene != null)
        {
            scene.LoadingOver();
        }
    }

    private static string CampName(PsCampType camp)
    {
        if (camp == PsCampType.CAMP_BLUE)
        {
            return "Blue";
        }
        else
        {
            return "Red";
        }
    }

    /// <summary>The map's crystal of a camp: the tower row whose prefab is "Crystal" + Red/Blue.</summary>
    public MapTower GetCrystalData(PsCampType camp)
    {
        return Find("Crystal" + CampName(camp), -1);
    }

    /// <summary>The map's tower of a camp at a place (-1: any).</summary>
    public MapTower GetTowerData(PsCampType camp, int locPosType)
    {
        return Find("Tower" + CampName(camp), locPosType);
    }

    private MapTower Find(string prefab, int locPosType)
    {
        // The first row matching the prefab name, and the place unless locPosType is -1, wins. The
        // result is null when no row matches.
        foreach (MapTower t in mScene.mAssetData._WorldTowers)
        {
            if (t._prefabName == prefab && (locPosType == -1 || t._locPosType == locPosType))
            {
                return t;
            }
        }
        return null;
    }

    private GameObject PlaceBuild(MapTower data, int elementId)
    {
        GameObject obj = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(data._prefabName, LoadType.Type_Build, TextData.Asset_Prefab);
        // The object is named by its element id, the same string used as its FactoryGameObject
        // key.
        obj.name = elementId.ToString();
        obj.transform.localEulerAngles = data._rotate;
        obj.transform.localScale = data._scale;
        obj.transform.position = data._pos;
        return obj;
    }

    /// <summary>The towers and crystals in the server's state: new ones are built, changed health is shown.</summary>
    public void UpdateBuilds(GcMapElementStateUpdate msg)
    {
        foreach (PsMapTower t in msg.towers)
        {
            Tower tower;
            if (!mTowers.TryGetValue(t.element.elementId, out tower))
            {
                // A camp's n-th tower stands at its place n.
                MapTower data = GetTowerData(t.camp, CountCamp(t.camp));
                if (data == null)
                {
                    // A tower with no matching map row is neither built nor stored, so it is tried
                    // again on the next update.
                    continue;
                }
                tower = new Tower(PlaceBuild(data, t.element.elementId), t);
                mTowers[t.element.elementId] = tower;
                Singleton<FactoryGameObject>.Instance.Add(t.element.elementId.ToString(), tower);
            }
            else if (tower.GetHp() != t.hp)
            {
                // For towers only hp is compared, and the new value is sent as an ATTR_HP
                // attribute.
                tower.UpdateAttribute(Attribute(PsAttributeType.ATTR_HP, t.hp));
            }
        }
        foreach (PsMapCrystal c in msg.crystals)
        {
            Crystal crystal;
            if (!mCrystals.TryGetValue(c.element.elementId, out crystal))
            {
                MapTower data = GetCrystalData(c.camp);
                if (data == null)
                {
                    continue;
                }
                crystal = new Crystal(PlaceBuild(data, c.element.elementId), c);
                mCrystals[c.element.elementId] = crystal;
                Singleton<FactoryGameObject>.Instance.Add(c.element.elementId.ToString(), crystal);
            }
            else
            {
                // The stored message is compared field by field before it is replaced, so only an
                // hp or shield that changed produces an update.
                if (crystal.mData.hp != c.hp)
                {
                    crystal.UpdateAttribute(Attribute(PsAttributeType.ATTR_HP, c.hp));
                }
                if (crystal.mData.shield != c.shield)
                {
                    crystal.UpdateAttribute(Attribute(PsAttributeType.ATTR_SHIELD, c.shield));
                }
                // Replacing mData makes the next comparison run against the latest server state.
                crystal.mData = c;
            }
        }
    }

    private int CountCamp(PsCampType camp)
    {
        int count = 0;
        foreach (Tower t in mTowers.Values)
        {
            if (t.mCampType == camp)
            {
                count++;
            }
        }
        return count;
    }

    private static PsAttributeInfo Attribute(PsAttributeType type, int value)
    {
        PsAttributeInfo info = new PsAttributeInfo();
        info.type = type;
        info.value = value;
        return info;
    }

    public void Clear()
    {
        // Clear empties the maps but does not destroy the GameObjects or remove them from
        // FactoryGameObject.
        mTowers.Clear();
        mCrystals.Clear();
        mScene = null;
    }
}
