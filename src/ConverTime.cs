using System;
using System.Globalization;

/// <summary>
/// Converts between the server's millisecond clock (GameManager.mNowTime, Unix time) and the
/// local date and time texts of the tables and screens.
/// </summary>
public class ConverTime
{
    public static readonly ConverTime Intance = new ConverTime();

    private static DateTime ToLocal(string milliseconds)
    {
        return DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(milliseconds)).LocalDateTime;
    }

    /// <summary>
    /// "2015-01-01 01:01:01" (local time) in Unix milliseconds.
    /// </summary>
    public long GetSeasonTime(string time)
    {
        DateTime local = DateTime.ParseExact(time, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
        return new DateTimeOffset(local).ToUnixTimeMilliseconds();
    }

    /// <summary>
    /// The local date of a millisecond time, as "yyyy-MM-dd".
    /// </summary>
    public string GetDayTime(string milliseconds)
    {
        return ToLocal(milliseconds).ToString("yyyy-MM-dd");
    }

    /// <summary>
    /// The local time of day of a millisecond time as HHmm, e.g. 1230 for half past noon.
    /// </summary>
    public int GetEatChectTime(string milliseconds)
    {
        DateTime local = ToLocal(milliseconds);
        return local.Hour * 100 + local.Minute;
    }

    /// <summary>
    /// A remaining time in milliseconds as "HH:mm:ss".
    /// </summary>
    public string GetRemineTime(long milliseconds)
    {
        TimeSpan span = TimeSpan.FromMilliseconds(Math.Max(milliseconds, 0));
        return string.Format("{0:00}:{1:00}:{2:00}", (int)span.TotalHours, span.Minutes, span.Seconds);
    }
}
