// Login answer: {"ret":0,"msg":"","data":{"userId":"u1","timeStamp":"1700000000","sign":"ab12","serverId":"1","serverIp":"127.0.0.1","serverPort":"11001"}}
/// <summary>
/// The account server's login answer: the account, its signed ticket for the game server, and that
/// server's address. DriveID is the device's, set after.
/// </summary>
public class NetRoleInfo
{
    public string UserID;
    public string TimeStamp;
    public string Sign;
    public string DriveID;
    public string ServerID;
    public string ServerIP;
    public string ServerPort;

    public NetRoleInfo(LitJson.JsonData data)
    {
        UserID = data["userId"].ToString();
        TimeStamp = data["timeStamp"].ToString();
        Sign = data["sign"].ToString();
        ServerID = data["serverId"].ToString();
        ServerIP = data["serverIp"].ToString();
        ServerPort = data["serverPort"].ToString();
    }
}
