/// <summary>
/// AudioManager's channels: the looping background music and the sound that plays at once.
/// </summary>
public enum AudioType
{
    BlackAudio,
    ImmediatelyAudio,
}
