/*
 * Builds nine RunePresProxy slots over the view's coloured items and fills them on open from the
 * stored rune page. The page comes from GlobalBagManager.AllJsonRuneDic, keyed by the page index.
 * Slot positions run 1 to 9 and are the keys of the page's data dictionary. ChectSentDressRune
 * lets callers skip sending when nothing changed, and SendAllRunePos sends the unlocked slots. The
 * message handlers live in FabricationViewData, registered in OnInit and removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using FrameBase;
using Protocol;

/// <summary>
/// Equip tab of the older rune screen (RuneProxy): nine slots of the shown page, three of each
/// colour, whose contents are sent to the server when they differ from the stored page.
/// </summary>
public class FabricationProxy : BaseViewProxy
{
    public static FabricationProxy Instance;

    FabricationView mFabricationView;
    FabricationViewData mFabricationViewData;
    RunePresProxy[] RunePres = new RunePresProxy[9];
    /// <summary>
    /// Never reassigned in this class, so page 0 is the one loaded, named and sent.
    /// </summary>
    int RunePageIndex = 0;
    List<PsRuneDress> psrunes = new List<PsRuneDress>();

    public override void OnInit(GameObject obj)
    {
        mView = new FabricationView(obj);
        mFabricationView = mView as FabricationView;
        mFabricationViewData = new FabricationViewData();
        mFabricationViewData.RegistMessageHandler();
        // Slot locations 1-3 blue, 4-6 green, 7-9 yellow.
        GameObject[] items = { mFabricationView._blueitem0, mFabricationView._blueitem1, mFabricationView._blueitem2,
            mFabricationView._greenitem0, mFabricationView._greenitem1, mFabricationView._greenitem2,
            mFabricationView._yellowitem0, mFabricationView._yellowitem1, mFabricationView._yellowitem2 };
        for (int i = 0; i < RunePres.Length; i++)
        {
            RunePres[i] = new RunePresProxy();
            RunePres[i].OnInit(items[i]);
            // Position i + 1 with colour group i / 3 + 1: slot index 4 gets position 5 and group
            // 2.
            RunePres[i].SetRunepreID(i + 1, i / 3 + 1);
        }
        Instance = this;
    }

    public override void OnOpen()
    {
        base.OnOpen();
        ChangeRunePageName();
        Dictionary<string, string> data = PageData();
        for (int i = 0; i < RunePres.Length; i++)
        {
            string pos = (i + 1).ToString();
            RunePres[i].SetRunePage(RunePageIndex);
            // A page with no entry for a position, or no stored page at all, leaves that slot
            // empty.
            if (data != null && data.ContainsKey(pos))
            {
                RunePres[i].SetData(true, data[pos]);
            }
            else
            {
                RunePres[i].SetData(false, string.Empty);
            }
        }
    }

    Dictionary<string, string> PageData()
    {
        RunePageData page;
        if (GlobalBagManager.AllJsonRuneDic.TryGetValue(RunePageIndex.ToString(), out page))
        {
            return page.data;
        }
        else
        {
            return null;
        }
    }

    public void ChangeRunePageName()
    {
        RunePageData page;
        GlobalBagManager.AllJsonRuneDic.TryGetValue(RunePageIndex.ToString(), out page);
        if (page != null && !string.IsNullOrEmpty(page.name))
        {
            mFabricationView._RunePageName.text = page.name;
        }
        else
        {
            // Without a stored name, the page shows a fixed label followed by its one-based
            // number: index 0 gives 1.
            mFabricationView._RunePageName.text = "符文页" + (RunePageIndex + 1);
        }
    }

    /// <summary>
    /// True when every open slot holds what the stored page holds, so nothing needs sending.
    /// </summary>
    public bool ChectSentDressRune()
    {
        Dictionary<string, string> data = PageData();
        for (int i = 0; i < RunePres.Length; i++)
        {
            string pos = RunePres[i].Local.ToString();
            // Locked slots are skipped; an unlocked slot differs if the page is missing, lacks its
            // position or holds another rune id.
            if (RunePres[i].IsDeblocking && (data == null || !data.ContainsKey(pos) || data[pos] != RunePres[i].HaveRune))
            {
                return false;
            }
        }
        return true;
    }

    public void SendAllRunePos()
    {
        // The list field is reused, so it is cleared before each send.
        psrunes.Clear();
        for (int i = 0; i < RunePres.Length; i++)
        {
            if (RunePres[i].IsDeblocking)
            {
                PsRuneDress rune = new PsRuneDress();
                rune.position = RunePres[i].Local;
                // An empty slot is sent with an empty id, so every unlocked slot is in the list.
                rune.id = RunePres[i].HaveRune ?? string.Empty;
                psrunes.Add(rune);
            }
        }
        Singleton<NetMessageSendManager>.Instance.SendAllRunePos(psrunes, RunePageIndex);
    }

    public override void OnDestroy()
    {
        mFabricationViewData.UnRegistMessageHandler();
        for (int i = 0; i < RunePres.Length; i++)
        {
            RunePres[i].OnDestroy();
        }
        base.OnDestroy();
        mFabricationView = null;
        Instance = null;
    }
}
