// Stand-in for the TalkingData game analytics SDK: accepts its calls and logs them.
using System.Collections.Generic;
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId)
    {
        Debug.Log("TalkingData start " + appId + " " + channelId);
    }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        List<string> pairs = new List<string>();
        foreach (KeyValuePair<string, object> p in parameters)
        {
            pairs.Add(p.Key + "=" + p.Value);
        }
        Debug.Log("TalkingData event " + actionId + " " + string.Join(",", pairs));
    }

    public static void OnEnd()
    {
        Debug.Log("TalkingData end");
    }
}

public static class TDGAAccount
{
    public static void SetAccount(string accountId)
    {
        Debug.Log("TalkingData account " + accountId);
    }
}
