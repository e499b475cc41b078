using System.Text;
using FrameBase;
using UnityEngine;

/// <summary>
/// The fight's result: the snakes by length when it ended, the rewards panel, and the way back
/// to the menu.
/// </summary>
public class FinalViewProxy : BaseViewProxy
{
    public static FinalViewProxy Instance;

    /// <summary>The last fight's result lines, kept when its scene closes.</summary>
    public static string sResult = string.Empty;

    public FinalSecondPanelProxy mSecondPanelProxy;

    public override void OnInit(GameObject obj)
    {
        mView = new BaseScriptView(obj);
        Instance = this;
        UILabel result = mView._viewSkin.GetSingleProperty("_result") as UILabel;
        result.text = sResult;
        GameObject back = mView._viewSkin.GetSingleProperty("_back") as GameObject;
        UIEventListener.Get(back).onClick += OnClickBack;
        mSecondPanelProxy = new FinalSecondPanelProxy();
        mSecondPanelProxy.OnInit(mView._viewSkin.GetSingleProperty("_second") as GameObject);
        OnOpen();
    }

    /// <summary>Keeps the ranking of the fight being left.</summary>
    public static void SetResult(System.Collections.Generic.List<SnakeBase> rank)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < rank.Count; i++)
        {
            sb.Append(i + 1).Append(' ').Append(rank[i].GetName()).Append(' ').Append(rank[i].GetHp()).Append('\n');
        }
        sResult = sb.ToString();
    }

    private void OnClickBack(GameObject go)
    {
        SingletonExtendMono<GameSceneManager>.Instance.EnterScene<MainScene>("MainScene");
    }

    public override void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
        base.OnDestroy();
    }
}
