using System;

public class TimeUtil
{
    /// <summary>
    /// Now in Unix seconds.
    /// </summary>
    public static long GetCurrentTimeUnix()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
