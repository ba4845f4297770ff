using java.util;

namespace CYTEREN.Domain.Utils;

/// <summary>
/// Converts between .NET times and the Java timestamps of the phone server: milliseconds since
/// 1970-01-01 UTC. A DateTime of kind Unspecified counts as local time.
/// </summary>
public static class TimeUtils
{
    /// <summary>
    /// Milliseconds since 1970-01-01 UTC of the given time.
    /// </summary>
    public static long ToJavaTimeStamp(this DateTime dateTime)
    {
        var universalTime = dateTime.Kind == DateTimeKind.Utc ? dateTime : dateTime.ToUniversalTime();
        return new DateTimeOffset(universalTime, TimeSpan.Zero).ToUnixTimeMilliseconds();
    }

    /// <summary>
    /// The local time of a Java timestamp.
    /// </summary>
    public static DateTime JavaTimeStampToLocalDateTime(long javaTimeStamp)
    {
        return DateTimeOffset.FromUnixTimeMilliseconds(javaTimeStamp).LocalDateTime;
    }

    /// <summary>
    /// The Java date that the server takes for the given time; the local time is adjusted to UTC.
    /// </summary>
    public static Date ConvertUciTimestampWithAdjustment(this DateTime dateTime)
    {
        return new Date(dateTime.ToJavaTimeStamp());
    }

    /// <summary>
    /// The local time of a Java date from the server; no date gives DateTime.MinValue.
    /// </summary>
    public static DateTime ConvertUciTimestamp(this Date? date)
    {
        return date == null ? DateTime.MinValue : JavaTimeStampToLocalDateTime(date.getTime());
    }
}
