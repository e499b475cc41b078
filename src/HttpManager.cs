/*
 * Posts forms and fetches files over one shared HttpClient with a 10-second timeout, then hands
 * the result to a callback. Send and Fetch run asynchronously and turn failed statuses and
 * exceptions, timeouts included, into null. DeliverText and Deliver are coroutines on GameManager
 * that poll the task each frame, so callbacks run on Unity's main thread. SendCreateRole needs
 * SetCreateRoleUrl first and reads the role fields from PlayerInfoManager.
 */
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
    /// <summary>
    /// Static, so it is built once and every request shares it.
    /// </summary>
    private static readonly HttpClient mClient = NewClient();
    private string mCreateRoleUrl;

    public void SendUserID(string userId, string password, string url, Action<string> callBack)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        form["userId"] = userId;
        form["password"] = password;
        Post(url, form, callBack);
    }

    private static HttpClient NewClient()
    {
        HttpClient client = new HttpClient();
        client.Timeout = TimeSpan.FromSeconds(10);
        return client;
    }

    public void SetCreateRoleUrl(string url)
    {
        mCreateRoleUrl = url;
    }

    public void SendCreateRole(Action<string> callBack)
    {
        PlayerInfoManager info = Singleton<PlayerInfoManager>.Instance;
        Dictionary<string, string> form = new Dictionary<string, string>();
        form["userId"] = info.UserID;
        form["roleId"] = info.RoleId;
        form["name"] = info.Name;
        form["serverId"] = GameConfig.serverID;
        // Posts to whatever mCreateRoleUrl holds, which is null until SetCreateRoleUrl runs.
        Post(mCreateRoleUrl, form, callBack);
    }

    /// <summary>
    /// Fetches a file's bytes; null when there is none.
    /// </summary>
    public void GetBytes(string url, Action<byte[]> callBack)
    {
        // The request starts at once and the coroutine only waits for it, so GameManager must
        // exist for the result to be delivered.
        GameManager.Instance.StartCoroutine(Deliver(Fetch(url), url, callBack));
    }

    private void Post(string url, Dictionary<string, string> form, Action<string> callBack)
    {
        GameManager.Instance.StartCoroutine(DeliverText(Send(url, form), url, callBack));
    }

    private static async Task<string> Send(string url, Dictionary<string, string> form)
    {
        try
        {
            // FormUrlEncodedContent sends the form as application/x-www-form-urlencoded.
            HttpResponseMessage answer = await mClient.PostAsync(url, new FormUrlEncodedContent(form));
            if (answer.IsSuccessStatusCode)
            {
                return await answer.Content.ReadAsStringAsync();
            }
            else
            {
                return null;
            }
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
            if (answer.IsSuccessStatusCode)
            {
                return await answer.Content.ReadAsByteArrayAsync();
            }
            else
            {
                return null;
            }
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>An answer that did not come reaches the callback as empty text.</summary>
    private static IEnumerator DeliverText(Task<string> task, string url, Action<string> callBack)
    {
        // Polls once per frame instead of awaiting, so the callback runs inside Unity's update
        // loop.
        while (!task.IsCompleted)
        {
            yield return null;
        }
        // Result does not block here because the task has completed, and Send catches its
        // exceptions, so Result holds either the text or null.
        if (task.Result == null)
        {
            Debug.LogWarning("HTTP no answer from " + url);
            callBack(string.Empty);
        }
        else
        {
            callBack(task.Result);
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
        // Unlike DeliverText, a null result is passed on unchanged, so GetBytes callers must check
        // for it.
        callBack(task.Result);
    }
}
