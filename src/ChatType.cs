/// <summary>Kind of a chat line.</summary>
public enum ChatType
{
    Message,
    Voice,
}
