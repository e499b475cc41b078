using System.Collections.Generic;
using FrameBase;
using UnityEngine;

/// <summary>
/// The role's guide progress: the step each guide has reached, kept on the server as the text
/// "type:step;type:step" (GcNoviceBoot in, CgNoviceBootUpdata out). A guide is done once its step
/// passes its last one. sReadlyRun is the guide asked to open, sReadlyStep a step it should skip
/// to once its screen is up.
/// </summary>
public static class GuideDefine
{
    public static GuideType sReadlyRun = GuideType.None;
    public static int sReadlyStep;
    private static Dictionary<GuideType, int> sSteps = new Dictionary<GuideType, int>();

    public static int LastStep(GuideType type)
    {
        switch (type)
        {
            case GuideType.TimeLimitGuide: return 6;
            case GuideType.MatchGuide: return 17;
            case GuideType.MatchRealGuide: return 2;
            case GuideType.OpenBox: return 15;
            case GuideType.OpenCJRune: return 9;
        }
        return 0;
    }

    public static void SetGuideData(string content)
    {
        sSteps.Clear();
        if (string.IsNullOrEmpty(content))
        {
            return;
        }
        foreach (string one in content.Split(';'))
        {
            string[] pair = one.Split(':');
            if (pair.Length == 2)
            {
                sSteps[(GuideType)int.Parse(pair[0])] = int.Parse(pair[1]);
            }
        }
    }

    public static int GetGuideStep(GuideType type)
    {
        int step;
        if (sSteps.TryGetValue(type, out step))
        {
            return step;
        }
        else
        {
            return 0;
        }
    }

    public static bool CheckGuideIsDone(GuideType type)
    {
        return GetGuideStep(type) > LastStep(type);
    }

    public static void SetGuideRecode(GuideType type, int step)
    {
        sSteps[type] = step;
        List<string> content = new List<string>();
        foreach (KeyValuePair<GuideType, int> pair in sSteps)
        {
            content.Add((int)pair.Key + ":" + pair.Value);
        }
        Singleton<NetMessageSendManager>.Instance.SendNoviceBoot(string.Join(";", content));
    }

    /// <summary>
    /// Opens the guide overlay, made once under the UI root so that it outlives scene changes.
    /// </summary>
    public static void OpenGuide(GuideType type)
    {
        sReadlyRun = type;
        if (GuideProxy.Instance == null)
        {
            GameObject go = Object.Instantiate(SingletonExtendMono<ResourceManager>.Instance.LoadRes("Prefabs/UI/" + UIResourceDefine.UIPrefabPath[UI_SkinID.UI_Guide])) as GameObject;
            go.transform.SetParent(SingletonExtendMono<UIManager>.Instance.GetUIAnchor(UIAnchorType.Center).transform);
            go.transform.localPosition = CommonUtil.V3Zero;
            go.transform.localScale = CommonUtil.V3One;
            new GuideProxy().OnInit(go);
        }
        GuideProxy.Instance.StartGuide(type);
    }
}
