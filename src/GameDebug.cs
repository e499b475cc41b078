using UnityEngine;

/// <summary>
/// The game's log calls, written through Unity's log.
/// </summary>
public class GameDebug
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    public static void GameLogError(object message)
    {
        Debug.LogError(message);
    }
}
