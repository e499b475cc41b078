using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using FrameBase;
using UnityEngine;

/// <summary>
/// The account server over HTTP. Login and register post the form userId, password; role creation
/// posts userId, roleId, name, serverId. The answer text reaches the callback on the main thread,
/// empty when the server does not answer.
/// </summary>
public class HttpManager : Singleton<HttpManager>
{
    private static readonly HttpClient mClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
    private string mCreateRoleUrl;

    public void SendUserID(string userId, string password, string url, Action<string> callBack)
    {
        Post(url, new Dictionary<string, string> { { "userId", userId }, { "password", password } }, callBack);
    }

    public void SetCreateRoleUrl(string url)
    {
        mCreateRoleUrl = url;
    }

    public void SendCreateRole(Action<string> callBack)
    {
        PlayerInfoManager info = Singleton<PlayerInfoManager>.Instance;
        Post(mCreateRoleUrl, new Dictionary<string, string>
        {
            { "userId", info.UserID }, { "roleId", info.RoleId }, { "name", info.Name }, { "serverId", GameConfig.serverID }
        }, callBack);
    }

    /// <summary>
    /// Fetches a file's bytes; null when there is none.
    /// </summary>
    public void GetBytes(string url, Action<byte[]> callBack)
    {
        GameManager.Instance.StartCoroutine(Deliver(Fetch(url), url, callBack));
    }

    private void Post(string url, Dictionary<string, string> form, Action<string> callBack)
    {
        GameManager.Instance.StartCoroutine(Deliver(Send(url, form), url, data => callBack(data ?? string.Empty)));
    }

    private static async Task<string> Send(string url, Dictionary<string, string> form)
    {
        try
        {
            HttpResponseMessage answer = await mClient.PostAsync(url, new FormUrlEncodedContent(form));
            return answer.IsSuccessStatusCode ? await answer.Content.ReadAsStringAsync() : null;
        }
        catch (Exception)
        {
            return null;
        }
    }

    private static async Task<byte[]> Fetch(string url)
    {
        try
        {
            HttpResponseMessage answer = await mClient.GetAsync(url);
            return answer.IsSuccessStatusCode ? await answer.Content.ReadAsByteArrayAsync() : null;
        }
        catch (Exception)
        {
            return null;
        }
    }

    private static IEnumerator Deliver<T>(Task<T> task, string url, Action<T> callBack) where T : class
    {
        while (!task.IsCompleted)
        {
            yield return null;
        }
        if (task.Result == null)
        {
            Debug.LogWarning("HTTP no answer from " + url);
        }
        callBack(task.Result);
    }
}
