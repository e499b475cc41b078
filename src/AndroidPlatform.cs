/*
 * Bridges the game and the phone's SDK through Phone, and turns the SDK's answers back into game
 * actions. Outgoing calls mostly forward straight to Phone; some pack their arguments into a
 * single command string. HandleAndroidMessage splits an answer on '|', picks the case by its first
 * field and reads the later fields as that case's values. It dispatches events for login and
 * location, sends the recharge order after a successful pay, and hands a picked photo's bytes to
 * the callback that SendPhoto stored. Awake sets _intance, so the last component to wake is the
 * one reached through it.
 */
using System;
using System.IO;
using FrameBase;
using Protocol;
using SDK;
using UnityEngine;

/// <summary>
/// The game's side of the phone: calls go to the phone's SDK, and its answers come back as
/// "kind|value|..." through GameManager.ReceiveAndroidFormMessage.
/// </summary>
public class AndroidPlatform : MonoBehaviour
{
    public static AndroidPlatform _intance;
    /// <summary>
    /// Kept only from SendPhoto until the next "photo" answer, which clears it whether or not a
    /// file was read.
    /// </summary>
    private Action<byte[]> mPhotoCallBack;

    private void Awake()
    {
        _intance = this;
    }

    public void Login()
    {
        Phone.Login();
    }

    public void StartLocation()
    {
        Phone.StartLocation();
    }

    /// <summary>
    /// Hands the role to the phone's SDK: type 1 on entering a server, 2 on creating a role.
    /// </summary>
    public void SetExtraData(int type, string roleId, string roleName, string roleLevel, string serverId, string serverName, string createTime, int money)
    {
        // Every value is joined after the words "role data" into one command, with single spaces
        // between the fields.
        Phone.Call("role data " + type + " " + roleId + " " + roleName + " " + roleLevel + " " + serverId + " " + serverName + " " + createTime + " " + money);
    }

    public void Restart()
    {
        Phone.Restart();
    }

    public void Exit()
    {
        Phone.Exit();
    }

    public void Pay(PayData data, int diamond, string serverId, string serverName, string roleId, string roleName, int level, int vip)
    {
        // Only the product id, price and name from data reach the SDK; the other arguments are not
        // passed on.
        Phone.Pay(data.productid, data.price, data.productname);
    }

    public void PlayAd()
    {
        Phone.PlayAd();
    }

    public void SendPhoto(Action<byte[]> callBack)
    {
        // The callback is stored before the picker opens, because the picked file's path arrives
        // later through HandleAndroidMessage.
        mPhotoCallBack = callBack;
        Phone.PickPhoto();
    }

    public void ShowAccountCenter()
    {
        Phone.Call("account center");
    }

    public void Vibrate()
    {
        Phone.Call("vibrate");
    }

    public void HandleAndroidMessage(string msg)
    {
        // args[0] is the kind, and each case reads its own later fields; for example "pay|1|6"
        // sends recharge id 6.
        string[] args = msg.Split('|');
        switch (args[0])
        {
            case "login":
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_StartCheckVersion, args[1]);
                break;
            case "location":
                Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_LocationInfo, args[1]);
                break;
            case "pay":
                if (args[1] == "1")
                {
                    // The paid order goes to the game server, which answers with GcRecharge.
                    MessageObject data = MessageObjectPools.Instance.GetMessageObject();
                    data.CmdID = 1059;
                    CgRecharge recharge = new CgRecharge();
                    // int.Parse throws if args[2] is not an integer.
                    recharge.rechargeId = int.Parse(args[2]);
                    data.Obj = recharge;
                    CommunicationCenter.Instance.SendMessage(data);
                }
                else
                {
                    TipsProxy.Instance.SetData(TextData.RechargeError);
                }
                break;
            case "ad":
                // The ad was watched: claim its reward, answered with GcGetWatchTVReward.
                Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgWxBindGet>(1154);
                break;
            case "share":
                ShareManager.Instance.OnShared(args[1] == "1");
                break;
            case "photo":
                // args[1] is a file path on the device; the callback runs only if one is waiting
                // and that file exists.
                if (mPhotoCallBack != null && File.Exists(args[1]))
                {
                    mPhotoCallBack(File.ReadAllBytes(args[1]));
                }
                mPhotoCallBack = null;
                break;
            case "exit":
                Application.Quit();
                break;
            default:
                // Kinds that no case handles are only logged.
                Debug.Log("AndroidPlatform: " + msg);
                break;
        }
    }
}
