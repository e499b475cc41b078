using System;
using SDK;
using UnityEngine;

/// <summary>
/// Shares through the phone's share service; the phone's answer comes back through AndroidPlatform.
/// </summary>
public class ShareManager : MonoBehaviour
{
    public static ShareManager Instance;
    private Action<bool> mCallBack;

    private void Awake()
    {
        Instance = this;
    }

    public void Share(string title, string text, Action<bool> callBack)
    {
        mCallBack = callBack;
        Phone.Share(title, text);
    }

    public void OnShared(bool done)
    {
        Action<bool> callBack = mCallBack;
        mCallBack = null;
        if (callBack != null)
        {
            callBack(done);
        }
    }
}
