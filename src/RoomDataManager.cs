using System.Collections.Generic;
using Protocol;

/// <summary>The room table: when each room type is open.</summary>
public class RoomDataManager : FrameBase.Singleton<RoomDataManager>, IJsonData
{
    public List<RoomData> mDatas;

    public void InitData(string text)
    {
        mDatas = LitJson.JsonMapper.ToObject<List<RoomData>>(text);
    }

    /// <summary>Whether the PUBG ("eat chicken") room is open at a time of day given as HHmm.</summary>
    public bool GetEatCanOpen(int time)
    {
        RoomData room = null;
        for (int i = 0; i < mDatas.Count; i++)
        {
            if (mDatas[i].roomType == (int)PsRoomType.PUBG)
            {
                room = mDatas[i];
                break;
            }
        }
        if (room == null || string.IsNullOrEmpty(room.openTime))
        {
            return false;
        }
        foreach (string span in room.openTime.Split(';'))
        {
            string[] t = span.Split('-');
            if (time >= int.Parse(t[0]) && time < int.Parse(t[1]))
            {
                return true;
            }
        }
        return false;
    }
}
