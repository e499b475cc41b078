/*
 * Keeps mini map markers on a chosen set of snakes. SetTop3 handles the Action_SetMiniMapTop3
 * event by choosing which snakes get markers and assigning one marker to each. UpdatePos, set as
 * the view's update delegate, moves every marker in turn. Markers are created only as needed and
 * stay in mItems for the panel's life; spare ones are given a null snake. OnDestroy unregisters
 * the listener and clears the list.
 */
using System.Collections.Generic;
using FrameBase;
using UnityEngine;

/// <summary>The mini map: markers for the player's snake and the three longest, moved every frame.</summary>
public class MiniMapProxy : BaseViewProxy
{
    /// <summary>Mini map units per map unit.</summary>
    public const float MINITOMAP = 0.2f;

    private MiniMapView mMiniMapView;
    private List<MiniMapItem> mItems = new List<MiniMapItem>();

    public override void OnInit(GameObject obj)
    {
        mView = new MiniMapView(obj);
        mMiniMapView = mView as MiniMapView;
        mView.SetUpdateDelegate(UpdatePos);
        Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SetMiniMapTop3, SetTop3);
        OnOpen();
    }

    /// <summary>obj: the snakes by rank; the first three and the player's get markers.</summary>
    private void SetTop3(object obj)
    {
        List<SnakeBase> snakes = new List<SnakeBase>();
        foreach (SnakeBase snake in (List<SnakeBase>)obj)
        {
            // Keeps the first three snakes in the list, then only the player's own. With the
            // player fifth, the result is ranks 1 to 3 plus the player. With the player second, it
            // is just the top three.
            if (snakes.Count < 3 || snake.IsSelf)
            {
                snakes.Add(snake);
            }
        }
        // The pool only grows. A later list with fewer snakes reuses the existing markers and
        // leaves the extra ones without a snake.
        while (mItems.Count < snakes.Count)
        {
            GameObject go = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(UIResourceDefine.UIPrefabPath[UI_SkinID.UI_MiniMapItem], LoadType.Type_UI, TextData.Asset_Prefab);
            go.transform.parent = mMiniMapView._moveParent;
            go.transform.localScale = Vector3.one;
            MiniMapItem item = new MiniMapItem();
            item.mType = MiniItemType.Snake;
            item.mSprite = go.GetComponent<UISprite>();
            mItems.Add(item);
        }
        for (int i = 0; i < mItems.Count; i++)
        {
            if (i < snakes.Count)
            {
                mItems[i].mSnake = snakes[i];
            }
            else
            {
                mItems[i].mSnake = null;
            }
            // The player's marker gets one sprite, and every other marker, unused ones included,
            // gets the other.
            if (i < snakes.Count && snakes[i].IsSelf)
            {
                mItems[i].mSprite.spriteName = "xdt_zj";
            }
            else
            {
                mItems[i].mSprite.spriteName = "xdt_dr";
            }
        }
    }

    private void UpdatePos()
    {
        foreach (MiniMapItem item in mItems)
        {
            item.UpdatePos();
        }
    }

    public override void OnDestroy()
    {
        Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SetMiniMapTop3, SetTop3);
        mItems.Clear();
        base.OnDestroy();
        mMiniMapView = null;
    }
}
