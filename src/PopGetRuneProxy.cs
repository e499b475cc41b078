/*
 * Shows a list of runes in a grid of goods slots, one rune per slot, and hides the slots it does
 * not need. OnInit builds one slot per grid child, registers Instance and starts hidden. SetData
 * then fills the slots, raises the panel above the current pop-ups and opens it. The sure button
 * only closes the pop-up.
 */
using System.Collections.Generic;
using FrameBase;
using Protocol;
using UnityEngine;

/// <summary>
/// Pop-up showing the runes a draw gave.
/// </summary>
public class PopGetRuneProxy : BaseViewProxy
{
    public static PopGetRuneProxy Instance;
    private PopGetRuneView mPopGetRuneView;
    private GoodsProxy[] mItems;

    public override void OnInit(GameObject obj)
    {
        mView = new PopGetRuneView(obj);
        mPopGetRuneView = mView as PopGetRuneView;
        Transform grid = mPopGetRuneView._grid.transform;
        mItems = new GoodsProxy[grid.childCount];
        for (int i = 0; i < mItems.Length; i++)
        {
            mItems[i] = new GoodsProxy();
            mItems[i].OnInit(grid.GetChild(i).gameObject);
        }
        UIEventListener.Get(mPopGetRuneView._sureBtn).onClick += OnClickSure;
        Instance = this;
        OnClose();
    }

    private void OnClickSure(GameObject go)
    {
        OnClose();
    }

    public void SetData(List<PsSimpleGoods> runes)
    {
        // For example, with ten slots and three runes, slots 0 to 2 open as "metaId|count" and
        // slots 3 to 9 close. Runes beyond the slot count are not shown.
        for (int i = 0; i < mItems.Length; i++)
        {
            if (i < runes.Count)
            {
                mItems[i].OnOpen();
                mItems[i].SetData(runes[i].metaId + "|" + runes[i].count);
            }
            else
            {
                mItems[i].OnClose();
            }
        }
        mPopGetRuneView._grid.Reposition();
        // This class does not override OnOpen, so it sets the depth here, two above the pop-up
        // depth that UIManager reports.
        mPopGetRuneView._panel.depth = UIManager.Instance.GetShowPopUIDepth() + 2;
        OnOpen();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        mPopGetRuneView = null;
        Instance = null;
    }
}
