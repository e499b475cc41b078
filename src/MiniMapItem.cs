/*
 * One marker on the mini map. It follows either a snake or a box transform and turns that object's
 * world x and z into map-local x and y by scaling with MiniMapProxy.MINITOMAP. For example, a
 * world position of (50, _, -20) becomes (50*M, -20*M, 0), where M is MINITOMAP.
 */
using FrameBase;
using UnityEngine;

public class MiniMapItem
{
    public MiniItemType mType = MiniItemType.None;

    public SnakeBase mSnake;

    public Transform mTran;

    public string mID;

    public UISprite mSprite;

    public UISprite mSpriteBG;

    public bool mShow;

    public MiniMapItem()
    {
    }

    public void Clear()
    {
        // Clears only the object references; mType, mID and mShow keep their values.
        this.mSprite = null;
        this.mSnake = null;
        this.mTran = null;
        this.mSpriteBG = null;
    }

    public void UpdatePos()
    {
        Vector3 v3Zero = CommonUtil.V3Zero;
        if (this.mType == MiniItemType.Snake)
        {
            // A snake that is missing or inactive is moved once to x -100, which parks it there.
            // mShow is then cleared so later frames skip the move until the snake is active again.
            if (this.mSnake != null && this.mSnake.GetActive())
            {
                v3Zero.x = this.mSnake.mPos.x * MiniMapProxy.MINITOMAP;
                v3Zero.y = this.mSnake.mPos.z * MiniMapProxy.MINITOMAP;
                v3Zero.z = 0f;
                this.mShow = true;
            }
            else if (this.mShow)
            {
                this.mShow = false;
                v3Zero.x = -100f;
                this.mSprite.transform.localPosition = v3Zero;
            }
        }
        if (this.mType == MiniItemType.Box)
        {
            // Boxes have no inactive case, so their marker is placed on every call.
            v3Zero.x = this.mTran.position.x * MiniMapProxy.MINITOMAP;
            v3Zero.y = this.mTran.position.z * MiniMapProxy.MINITOMAP;
            v3Zero.z = 0f;
            this.mShow = true;
        }
        if (this.mShow)
        {
            this.mSprite.transform.localPosition = v3Zero;
        }
    }
}
