/*
 * Drives one row of the rune page picker. SetData checks whether the page index is a key in
 * GlobalBagManager.AllJsonRuneDic: if it is, the row shows the name field and the use and bonus
 * buttons; if not, it shows the lock. Clicks pass the row's Index on to NewFabricationProxy,
 * SelectRuneProxy or the server. A rename sets CanBtn to false and keeps the name in ChnageName
 * until the answer comes back.
 */
using UnityEngine;
using FrameBase;

/// <summary>
/// One rune page in the page picker: its name (typed in to rename it), its total rune level, a
/// button to use it, one to show its bonuses, and a lock that asks the server to open the page.
/// </summary>
public class RuneSelectItemProxy : BaseViewProxy
{
    /// <summary>
    /// False while a rename of this page waits for the server's answer; ChnageName holds the new
    /// name until then.
    /// </summary>
    public bool CanBtn = true;
    public string ChnageName = string.Empty;
    /// <summary>
    /// The page index as a string, used as the key into AllJsonRuneDic and into RunePageManager's
    /// level table.
    /// </summary>
    public string RuneIndexStr = "0";

    private int Index;
    private UIInput _name;
    private UILabel _level;
    private GameObject _use;
    private GameObject _des;
    private GameObject _lock;
    private UILabel _lockLab;

    public override void OnInit(GameObject obj)
    {
        mView = new BaseScriptView(obj);
        ViewSkin skin = mView._viewSkin;
        _name = skin.GetSingleProperty("_name") as UIInput;
        _level = skin.GetSingleProperty("_level") as UILabel;
        _use = skin.GetSingleProperty("_use") as GameObject;
        _des = skin.GetSingleProperty("_des") as GameObject;
        _lock = skin.GetSingleProperty("_lock") as GameObject;
        _lockLab = skin.GetSingleProperty("_lockLab") as UILabel;
        UIEventListener.Get(_use).onClick = OnClickUse;
        UIEventListener.Get(_des).onClick = OnClickDes;
        UIEventListener.Get(_lock).onClick = OnClickLock;
        EventDelegate.Add(_name.onSubmit, OnSubmitName);
    }

    public void SetData(int index)
    {
        Index = index;
        RuneIndexStr = index.ToString();
        // Clears any pending rename, so a row reused for another page is not left blocked.
        CanBtn = true;
        bool open = GlobalBagManager.AllJsonRuneDic.ContainsKey(RuneIndexStr);
        _lock.SetActive(!open);
        _use.SetActive(open);
        _des.SetActive(open);
        _name.gameObject.SetActive(open);
        if (open)
        {
            string name = GlobalBagManager.AllJsonRuneDic[RuneIndexStr].name;
            if (string.IsNullOrEmpty(name))
            {
                // An unnamed page gets a default name built from index + 1, so index 0 shows as
                // page 1.
                _name.value = "符文页" + (index + 1);
            }
            else
            {
                _name.value = name;
            }
            _level.text = "Lv" + NewFabricationProxy.Instance.GetRuneLvAndData(index);
        }
        else
        {
            _level.text = string.Empty;
            // The lock label shows the level that opens this page. OnClickLock shows this same
            // text as its tip when the player is still below that level.
            _lockLab.text = Singleton<RunePageManager>.Instance.GetLvLockByID(RuneIndexStr) + "级解锁";
        }
    }

    void OnClickUse(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        NewFabricationProxy.Instance.InitRunePage(Index);
    }

    void OnClickDes(GameObject go)
    {
        // Hands SelectRuneProxy its own current description state, together with this row's index.
        SelectRuneProxy.Instance.SetDesBGState(SelectRuneProxy.Instance.GetDesBGState(), Index);
    }

    void OnClickLock(GameObject go)
    {
        Singleton<AudioManager>.Instance.PlayUIAudio("ButtonMusic");
        // The level is checked on the client first, and the unlock request is sent only when the
        // player's level is at least the page's required level.
        if (Singleton<PlayerInfoManager>.Instance.Level < Singleton<RunePageManager>.Instance.GetLvLockByID(RuneIndexStr))
        {
            TipsProxy.Instance.SetData(_lockLab.text);
            return;
        }
        // The unlock request is an empty message with id 1622.
        Singleton<NetMessageSendManager>.Instance.SendNullMessage<Protocol.CgRunePage>(1622);
    }

    void OnSubmitName()
    {
        string name = _name.value.Trim();
        // Input is trimmed, so a blank name does nothing, and a second submit is ignored while
        // CanBtn is false.
        if (name.Length == 0 || !CanBtn)
        {
            return;
        }
        CanBtn = false;
        ChnageName = name;
        Singleton<NetMessageSendManager>.Instance.SendRuneName(Index, name);
    }

    public override void OnDestroy()
    {
        // Removes the submit delegate that OnInit added, so the input no longer calls back into a
        // destroyed row.
        EventDelegate.Remove(_name.onSubmit, OnSubmitName);
        base.OnDestroy();
    }
}
