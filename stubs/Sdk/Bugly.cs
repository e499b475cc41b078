// Stand-in for the Bugly crash reporting SDK: accepts its calls and logs them.
using UnityEngine;

public static class BuglyAgent
{
    public static void ConfigDebugMode(bool enable)
    {
        Debug.Log("Bugly debug mode " + enable);
    }

    public static void InitWithAppId(string appId)
    {
        Debug.Log("Bugly init " + appId);
    }

    public static void EnableExceptionHandler()
    {
        Debug.Log("Bugly exception handler on");
    }

    public static void ConfigDefault(string channel, string version, string user, long delay)
    {
        Debug.Log("Bugly config " + channel + " " + version + " " + user + " " + delay);
    }
}
