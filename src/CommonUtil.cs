using System.Collections.Generic;
using System.IO;
using FrameBase;
using UnityEngine;

/// <summary>
/// Shared paths, vectors and small helpers.
/// </summary>
public class CommonUtil
{
    /// <summary>
    /// Where downloaded assets go; LocalAssetsPath holds the ones shipped with the game.
    /// </summary>
    public static string AssetsPath = Application.persistentDataPath;
    public static string LocalAssetsPath = Application.streamingAssetsPath;

    public static NetRoleInfo _NetRoleInfo;

    public static Dictionary<string, object> TalkingDataPointData = new Dictionary<string, object>();

    public static readonly Vector2 V2Zero = Vector2.zero;
    public static readonly Vector3 V3Zero = Vector3.zero;
    public static readonly Vector3 V3One = Vector3.one;
    public static readonly Vector4 V4Zero = Vector4.zero;
    /// <summary>
    /// A position far outside every view, for parking objects.
    /// </summary>
    public static readonly Vector3 V3Out = new Vector3(10000f, 10000f, 0f);

    // Scratch vectors filled in place by the menu and season screens.
    public static Vector2 V2MenuAni;
    public static Vector3 V3MenuAni;
    public static Vector2 V2TempSeason;
    public static Vector3 V3TempSeason;

    public static float AngleToRad(float angle)
    {
        return angle * Mathf.Deg2Rad;
    }

    /// <summary>
    /// Reads an image file into a texture of the given size.
    /// </summary>
    public static Texture2D GetTexture(string path, int width, int height)
    {
        Texture2D texture = new Texture2D(width, height);
        texture.LoadImage(File.ReadAllBytes(path));
        return texture;
    }

    /// <summary>
    /// Opens the screen an activity or mission jumps to: 1 shop, 2 runes, 3 rune lottery, 4 weekly
    /// box, 5 pay, 6 sign-in.
    /// </summary>
    public static void OpenOtherUI(int id)
    {
        UIManager ui = SingletonExtendMono<UIManager>.Instance;
        switch (id)
        {
            case 1:
                ui.ShowUI<ShopProxy>(UI_SkinID.UI_Shop, UIAnchorType.Center);
                break;
            case 2:
                ui.ShowUI<RunePanelProxy>(UI_SkinID.UI_Rune, UIAnchorType.Center);
                break;
            case 3:
                ui.ShowUI<RuneCjProxy>(UI_SkinID.UI_LuckyCJ, UIAnchorType.Center);
                break;
            case 4:
                ui.ShowUI<EveryWeekBoxProxy>(UI_SkinID.UI_EveryWeekBox, UIAnchorType.Center);
                break;
            case 5:
                ui.ShowUI<PayPanelProxy>(UI_SkinID.UI_PayPanel, UIAnchorType.Center);
                break;
            case 6:
                ui.ShowUI<SignInProxy>(UI_SkinID.UI_SignIn, UIAnchorType.Center);
                break;
        }
    }
}
