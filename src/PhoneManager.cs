using System.IO;
using FrameBase;
using UnityEngine;

/// <summary>
/// The profile photos: the player's own are kept on the device under the role's folder, and
/// anyone's are downloaded from the server as GameConfig.DownLoadStr + "/photo/roleId/slot.jpg".
/// </summary>
public class PhoneManager
{
    public static readonly PhoneManager Intance = new PhoneManager();

    private string Folder
    {
        get { return Path.Combine(Application.persistentDataPath, "photo", Singleton<PlayerInfoManager>.Instance.RoleId); }
    }

    public void SaveTexture(int local, byte[] data)
    {
        Directory.CreateDirectory(Folder);
        File.WriteAllBytes(Path.Combine(Folder, local + ".jpg"), data);
    }

    /// <summary>
    /// The kept photo at path ("/0.jpg") as a width x height texture, or null when none is kept.
    /// </summary>
    public Texture2D GetTexture(string path, int width, int height, int local)
    {
        string file = Folder + path;
        if (!File.Exists(file))
        {
            return null;
        }
        Texture2D tex = new Texture2D(width, height);
        tex.LoadImage(File.ReadAllBytes(file));
        return tex;
    }

    /// <summary>
    /// Downloads the slots in the profile's DownList and shows each as it arrives.
    /// </summary>
    public void DownByPhoinList()
    {
        PlayerInfoNewProxy proxy = PlayerInfoNewProxy.Instance;
        string roleId = proxy.RoleIdData;
        foreach (int i in proxy.DownList)
        {
            PhotoDown down = new PhotoDown();
            down.proxy = proxy;
            down.roleId = roleId;
            down.local = i;
            Singleton<HttpManager>.Instance.GetBytes(GameConfig.DownLoadStr + "/photo/" + roleId + "/" + i + ".jpg", down.OnDown);
        }
    }

    /// <summary>
    /// One slot's download: its picture is shown if the profile is still open on the same role.
    /// </summary>
    private class PhotoDown
    {
        public PlayerInfoNewProxy proxy;
        public string roleId;
        public int local;

        public void OnDown(byte[] data)
        {
            if (data == null || PlayerInfoNewProxy.Instance != proxy || proxy.RoleIdData != roleId)
            {
                return;
            }
            Texture2D tex = new Texture2D(600, 600);
            tex.LoadImage(data);
            proxy.phonetex[local] = tex;
            proxy.SetDownTex(local, tex);
            if (roleId == Singleton<PlayerInfoManager>.Instance.RoleId)
            {
                Intance.SaveTexture(local, data);
            }
        }
    }
}
