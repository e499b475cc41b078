/// <summary>A row of the room table: a room type's opening hours, "HHmm-HHmm;HHmm-HHmm".</summary>
[System.Serializable]
public class RoomData
{
    public string id;
    public float roomType;
    public string openTime;
}
