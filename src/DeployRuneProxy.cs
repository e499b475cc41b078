/*
 * Drives a rune setup panel holding four slot proxies, one per room type. OnInit builds the view,
 * sizes its background to the scaled screen, wires click listeners, then creates the four
 * RuneDeployItemProxy slots and gives each its room type before loading its data. A click on one
 * slot's box tells the other slots to react. The background, left and right buttons each build a
 * JSON map of room type to choice, store it in GlobalBagManager.RuneDeployStr, send it and close
 * the view. Every handler shares the slot array and a scratch dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using FrameBase;
using LitJson;

public class DeployRuneProxy : BaseViewProxy
{
    #region function
    private DeployRuneView mDeployRuneView;
    private DeployRuneViewData mDeployRuneViewData;
    /// <summary>
    /// The array has four fixed slots, and the index decides the room type set in OnInit: 0 ITEM, 1
    /// PUBG, 2 FIGHT, 3 MATCH.
    /// </summary>
    private RuneDeployItemProxy[] mRuneItens = new RuneDeployItemProxy[4];

    /// <summary>
    /// Every send handler reuses this scratch map and clears it before filling it, because
    /// Dictionary.Add throws on a key that is already present.
    /// </summary>
    private Dictionary<string, string> TmpRuneDic = new Dictionary<string, string>();
    public DeployRuneProxy() : base() { }

    public override void OnInit(GameObject obj)
    {
        mView = new DeployRuneView(obj);
        mDeployRuneView = mView as DeployRuneView;

        // The background covers the whole screen in UI units: screen size times the manager's
        // scale, rounded up. For example, width 1366 at scale 0.75 gives 1024.5, which is stored
        // as 1025.
        var sc = SingletonExtendMono<UIManager>.Instance.GetScalePre();
        mDeployRuneView._bg.height = Mathf.CeilToInt(Screen.height * sc);
        mDeployRuneView._bg.width = Mathf.CeilToInt(Screen.width * sc);
        UIEventListener.Get(mDeployRuneView._bg.gameObject).onClick = OnCLickBG;
        
        UIEventListener.Get(mDeployRuneView._leftbtn.gameObject).onClick = OnCLickLeftBtn;
        UIEventListener.Get(mDeployRuneView._rightbtn.gameObject).onClick = OnCLickRightBtn;

        // This listener uses +=, so the handler is added to any handler already there; the
        // listeners around it replace theirs with =.
        UIEventListener.Get(mDeployRuneView._box).onClick += OnClickBox;
        UIEventListener.Get(mDeployRuneView._item0box).onClick = OnClickItem0Box;
        UIEventListener.Get(mDeployRuneView._item1box).onClick = OnClickItem1Box;
        UIEventListener.Get(mDeployRuneView._item2box).onClick = OnClickItem2Box;
        UIEventListener.Get(mDeployRuneView._item3box).onClick = OnClickItem3Box;

        // The slots must be created here, before the loop below dereferences each one.
        InitItem(mDeployRuneView._item0, 0);
        InitItem(mDeployRuneView._item1, 1);
        InitItem(mDeployRuneView._item2, 2);
        InitItem(mDeployRuneView._item3, 3);

        for( int i=0; i<mRuneItens.Length; ++i)
        {
            if(0 == i)
            {
                mRuneItens[i].SetRommtType(Protocol.PsRoomType.ITEM);
            }
            else if(1 == i)
            {
                mRuneItens[i].SetRommtType(Protocol.PsRoomType.PUBG);
            }
            else if(2 == i)
            {
                mRuneItens[i].SetRommtType(Protocol.PsRoomType.FIGHT);
            }
            else if(3 == i)
            {
                mRuneItens[i].SetRommtType(Protocol.PsRoomType.MATCH);
            }
            else
            {
                Debug.LogError("新加模式");
            }

            mRuneItens[i].SetData();
        }

        // Setup ends by going through the close path, which only defers to the base class.
        OnClose();
    }

    public void SetPanelDepth(int depth)
    {
        // Keeps this panel five depth steps above the given one, so 10 becomes 15 and NGUI draws
        // it on top.
        mDeployRuneView._panel.depth = depth + 5;
    }

    #region UIEVENT

    private void OnClickBox(GameObject go)
    {
        // The shared box notifies all four slots.
        for (int i = 0; i< mRuneItens.Length; i++)
        {
            mRuneItens[i].OnClickBox();
        }
    }
    private void OnClickItem0Box(GameObject go)
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            // Each item box notifies the other three slots and skips its own index.
            if (i == 0) continue;
            mRuneItens[i].OnClickBox();
        }
    }
    private void OnClickItem1Box(GameObject go)
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            if (i == 1) continue;
            mRuneItens[i].OnClickBox();
        }
    }
    private void OnClickItem2Box(GameObject go)
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            if (i == 2) continue;
            mRuneItens[i].OnClickBox();
        }
    }
    private void OnClickItem3Box(GameObject go)
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            if (i == 3) continue;
            mRuneItens[i].OnClickBox();
        }
    }

    private void OnCLickLeftBtn(GameObject go)
    {
        TmpRuneDic.Clear();
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            // Keys are the slots' room type strings, so two slots reporting the same string would
            // make Add throw. Values are each slot's current selection.
            TmpRuneDic.Add(mRuneItens[i].PsRoomTypeStr, mRuneItens[i].SelectIndex);
        }
        // The JSON string is cached globally before it is sent, so the local copy matches what
        // went out even if the send fails.
        var runestr = JsonMapper.ToJson(TmpRuneDic);
        GlobalBagManager.RuneDeployStr = runestr;
        Debug.Log("发送符文配置" + runestr);
        Singleton<NetMessageSendManager>.Instance.SendRuneSet(runestr);
        mDeployRuneView.Close();
    }

    private void OnCLickBG(GameObject go)
    {
        TmpRuneDic.Clear();
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            // Same steps as the left button, without the log line.
            TmpRuneDic.Add(mRuneItens[i].PsRoomTypeStr, mRuneItens[i].SelectIndex);
        }
        var runestr = JsonMapper.ToJson(TmpRuneDic);
        GlobalBagManager.RuneDeployStr = runestr;
        Singleton<NetMessageSendManager>.Instance.SendRuneSet(runestr);
        mDeployRuneView.Close();
    }

    private void OnCLickRightBtn(GameObject go)
    {
        TmpRuneDic.Clear();
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            // Resets every mode to the selection string "0" and ignores the slots' current
            // choices.
            TmpRuneDic.Add(mRuneItens[i].PsRoomTypeStr, "0");
        }
        var runestr = JsonMapper.ToJson(TmpRuneDic);
        GlobalBagManager.RuneDeployStr = runestr;
        Singleton<NetMessageSendManager>.Instance.SendRuneSet(runestr);

        mDeployRuneView.Close();
    }
    #endregion UIEVENT

    private void InitItem(GameObject go, int index)
    {
        // The item is initialised on its GameObject before it is stored, so the slot is usable as
        // soon as it is in the array.
        RuneDeployItemProxy item = new RuneDeployItemProxy();
        item.OnInit(go);
        mRuneItens[index] = item;
    }

    /// <summary>
    /// Ignores its argument and reloads every slot's data.
    /// </summary>
    private void RuneSet(object obj)
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            mRuneItens[i].SetData();
        }
    }

    public override void OnOpen()
    {
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            // The slots reload before the base open runs, so the panel shows current selections.
            mRuneItens[i].SetData();
        }
        base.OnOpen();
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    #endregion function

    public override void OnDestroy()
    {
        OnClose();

        int size = mRuneItens.Length;
        for (int i = 0; i < size; i++)
        {
            // Each slot is destroyed before its reference is dropped.
            mRuneItens[i].OnDestroy();
            mRuneItens[i] = null;
        }
        // After this the array is null, so no click handler, OnOpen or RuneSet may run on this
        // proxy again.
        mRuneItens = null;
        base.OnDestroy();
        mDeployRuneView = null;
        mDeployRuneViewData = null;
    }
}
