/// <summary>What a mini map marker follows.</summary>
public enum MiniItemType
{
    None,
    Snake,
    Box,
}
