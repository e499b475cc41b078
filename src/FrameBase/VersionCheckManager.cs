using System.IO;
using UnityEngine;

namespace FrameBase
{
    /// <summary>
    /// Checks the game version against the one the update download left (a "version" file in
    /// CommonUtil.AssetsPath), loads the tables, and reports Action_CheckVersion with whether a
    /// newer version was found.
    /// </summary>
    public class VersionCheckManager : SingletonExtendMono<VersionCheckManager>
    {
        public void CheckVersion()
        {
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ChangeUpdateState, "正在检查版本...");
            string localVersion = GameConfig.gameVersion + "." + GameConfig.scriptVersion;
            string path = CommonUtil.AssetsPath + "/version";
            string downloaded;
            if (File.Exists(path))
            {
                downloaded = File.ReadAllText(path).Trim();
            }
            else
            {
                downloaded = localVersion;
            }
            bool newVersion = downloaded != localVersion;
            GameConfig.CurGameVersion = downloaded;
            if (!newVersion)
            {
                JsonDataDefine.LoadAll();
                GameConfig.ReadlyCheckVersion = true;
            }
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ChangeUpdateSize, 1f);
            Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_CheckVersion, newVersion);
        }
    }
}
