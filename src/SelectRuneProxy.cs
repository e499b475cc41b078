/*
 * Drives the rune page selection popup. It holds five fixed item proxies, one per possible page,
 * and a description panel listing a chosen page's stats. OnInit builds the items, collects the
 * description labels from the grid's children, publishes the static Instance and ends hidden
 * through OnClose. OnOpen subscribes to page unlock and rename results and shows as many items as
 * RunePageManager reports pages. Results with code 0 refresh the items; others are only logged.
 */
using UnityEngine;

public class SelectRuneProxy : FrameBase.BaseViewProxy
{
    /// <summary>
    /// Static access point, set at the end of OnInit and null again after OnDestroy.
    /// </summary>
    public static SelectRuneProxy Instance;

    SelectRuneView mSelectRuneView;

    RuneSelectItemProxy[] mRuneItens = new RuneSelectItemProxy[5];

    private UILabel[] DataLab;
    /// <summary>
    /// Pixel height of one description row, used when sizing _desbg.
    /// </summary>
    private int Labheight = 55;

    public override void OnInit(GameObject obj)
    {
        mView = new SelectRuneView(obj);
        mSelectRuneView = mView as SelectRuneView;

        //调整Bg到全屏
        float pre = FrameBase.SingletonExtendMono<FrameBase.UIManager>.Instance.GetScalePre();
        mSelectRuneView._bg.height = Mathf.CeilToInt(Screen.height * pre);
        mSelectRuneView._bg.width = Mathf.CeilToInt(Screen.width * pre);
        // Clicking the full-screen background closes the view.
        UIEventListener.Get(mSelectRuneView._bg.gameObject).onClick += OnCLickBG;

        //循环设置五个Item
        InitItem(mSelectRuneView._item0, 0);
        InitItem(mSelectRuneView._item1, 1);
        InitItem(mSelectRuneView._item2, 2);
        InitItem(mSelectRuneView._item3, 3);
        InitItem(mSelectRuneView._item4, 4);

        //描述
        int Did = mSelectRuneView._grid.transform.childCount;
        // One label per child of the grid, so the grid's child count sets how many property rows
        // can show.
        DataLab = new UILabel[Did];
        for (int i = 0; i < Did; i++)
        {
            DataLab[i] = mSelectRuneView._grid.transform.GetChild(i).GetComponent<UILabel>();
        }


        
            //当前角色总共有N个页Active N个 关闭多余
            int index = FrameBase.Singleton<RunePageManager>.Instance.GetNum();
            // Having more pages than items is only logged; the extra pages get no item.
            if (index <= mRuneItens.Length)
            {
                for (int i = index; i < mRuneItens.Length; i++)
                {
                    mRuneItens[i].OnClose();
                }
            }
            else
            {
                Debug.LogError("表里的符文页比Item多");
            }
            Instance = this;
    
        OnClose();
    }
    /// <summary>
    /// With depth 10, this panel becomes 15, the scroll view 16 and the description 17. That
    /// matches the +1 and +2 OnOpen applies relative to this panel.
    /// </summary>
    public void SetPanelDepth(int depth)
    {
        mSelectRuneView._thisPanel.depth = depth + 5;
        mSelectRuneView._ScrollView.depth = depth + 6;
        mSelectRuneView._desPanel.depth = depth + 7;
    }
    /// <summary>
    /// Returns true when the description panel is hidden and false when it is shown.
    /// </summary>
    public  bool GetDesBGState()
    {
        if(mSelectRuneView._desPanel.gameObject.activeInHierarchy)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// true computes and shows the description for page index; false only hides it.
    /// </summary>
    public void SetDesBGState(bool state, int index = 0)
    {
        if (state)
        {
            NewFabricationProxy.Instance.GetRuneLvAndData(index);
            int count = 0;

            foreach (string str in NewFabricationProxy.Instance.NowData.Keys)
            {
                // Keys beyond the number of labels are dropped.
                if (count >= DataLab.Length)
                {
                    break;
                }
                string strProperty = str + "|" + NewFabricationProxy.Instance.NowData[str];
                DataLab[count].gameObject.SetActive(true);
                DataLab[count].text = RuneDataContrast.GetPropertyByID(strProperty,false);
                count++;

            }
            if (count < DataLab.Length)
            {
                for (int i = count; i < DataLab.Length; i++)
                {
                    DataLab[i].gameObject.SetActive(false);
                }
                // An empty page shows a single prompt line in the first label.
                if (count == 0)
                {
                    DataLab[0].gameObject.SetActive(true);
                    DataLab[0].text = "请装配符文";
                }
            }
            //四个一列 Lv列和占用列
            mSelectRuneView._desbg.height = 2 * Labheight + (count / 2) * Labheight;

            Debug.Log("几次");
            mSelectRuneView._desPanel.gameObject.SetActive(true);
        }
        else
        {
            mSelectRuneView._desPanel.gameObject.SetActive(false);
        }
    }
    void OnCLickBG(GameObject go)
    {
        mSelectRuneView.Close();
    }
    void InitItem(GameObject go,int index)
    {
        RuneSelectItemProxy itemProxy = new RuneSelectItemProxy();
        itemProxy.OnInit(go);
        mRuneItens[index] = itemProxy;
    }

    public override void OnOpen()
    {
        mSelectRuneView._ScrollView.depth = mSelectRuneView._thisPanel.depth + 1;
        mSelectRuneView._desPanel.depth = mSelectRuneView._thisPanel.depth + 2;
        mSelectRuneView._desPanel.gameObject.SetActive(false);

        //添加监听
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_RunePage, OpenRunePage);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_RuneName, RuneName);
        SetData();
        base.OnOpen();
    }

    void OpenRunePage(object obj)
    {
        //解锁符文页
        Protocol.GcRunePage GCpage = obj as Protocol.GcRunePage;

        if (GCpage.result == 0)
        {
            Debug.Log("成功解锁" + GCpage.idpos);
            // Stores the returned page positions globally, then rebuilds the items.
            GlobalBagManager.MyRuneIDPos = GCpage.idpos;
            SetData();
        }
        else
        {
            Debug.LogError("符文页解锁错误码" + GCpage.result);
        }
    }

    void RuneName(object obj)
    {
        //改名
        Protocol.GcRuneName GCpage = obj as Protocol.GcRuneName;

        if (GCpage.result == 0)
        {
            Debug.Log("收到名字");
            ChangeNameData();
        }
        else
        {
            Debug.LogError("符文页名字" + GCpage.result);
        }
    }

    /// <summary>
    /// Closes the items past the page count first, then opens the others and fills each by page
    /// index.
    /// </summary>
    void SetData()
    {
        int index = FrameBase.Singleton<RunePageManager>.Instance.GetNum();
        if (index <= mRuneItens.Length)
        {
            for (int i = index; i < mRuneItens.Length; i++)
            {
                mRuneItens[i].OnClose();
            }
            for (int i = 0; i < index; i++)
            {
                mRuneItens[i].OnOpen();
                mRuneItens[i].SetData(i);
            }
        }
        else
        {
            Debug.LogError("表里的符文页比Item多");
        }
    }

    void ChangeNameData()
    {
        int index = FrameBase.Singleton<RunePageManager>.Instance.GetNum();
        for (int i = 0; i < index; i++)
        {
            //如果记录的内容不是进入界面的值的存储
            if (!mRuneItens[i].CanBtn)
            {
                // An item whose CanBtn is false holds a pending name. It is written into the page
                // entry keyed by RuneIndexStr before the item refreshes.
                GlobalBagManager.AllJsonRuneDic[mRuneItens[i].RuneIndexStr].name = mRuneItens[i].ChnageName;
            }
            mRuneItens[i].SetData(i);
        }
        // Pushes the new names to the older equip screen as well, when that one is open.
        if (FabricationProxy.Instance != null)
            FabricationProxy.Instance.ChangeRunePageName();
    }

    public override void OnClose()
    {
        //移除监听
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RunePage, OpenRunePage);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_RuneName, RuneName);
        base.OnClose();
    }

    public override void OnDestroy()
    {
        OnClose();
        // Each item is destroyed and the array dropped before the base teardown; Instance is
        // cleared last.
        for (int i = 0; i < mRuneItens.Length; i++)
        {
            mRuneItens[i].OnDestroy();
            mRuneItens[i] = null;
        }
        mRuneItens = null;

        base.OnDestroy();
        Instance = null;
        mSelectRuneView = null;
    }
}
