/*
 * Extension helpers for DateTime: a check against the current UTC clock, truncation to midnight,
 * 12-hour text formatting, Kind tests, and trimming a value to a format's precision by printing
 * and reparsing it.
 */
using System;
using System.Runtime.CompilerServices;

public static class DateTimeExtensions
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsInFuture(this DateTime value)
    {
        // DateTime comparison uses ticks only and ignores Kind, so a local value is converted to
        // UTC first.
        return (value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : value) > DateTime.UtcNow;
    }

    public static DateTime TruncateDay(this DateTime value)
    {
        // The result has Kind Unspecified whatever the input Kind was, since this constructor
        // takes no Kind.
        return new DateTime(value.Year, value.Month, value.Day, 0, 0, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ToLongDateText(this DateTime value)
    {
        return string.Format("{0:dddd MMMM dd yyyy} {0:hh:mm tt}", value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ToShortTimeText(this DateTime value)
    {
        return string.Format("{0:hh:mm tt}", value);
    }

    public static bool IsNightTime(this DateTime value)
    {
        // True only for Local values; both Utc and Unspecified give false.
        return value.Kind == DateTimeKind.Local;
    }

    public static bool IsNullOrFuture(this DateTime? value)
    {
        return value != null && ((DateTime)value).Kind == DateTimeKind.Local;
    }

    public static DateTime ParseFormat(this DateTime value, string format)
    {
        // Fields missing from the format are lost in the round trip, so "yyyy-MM-dd HH:mm" drops
        // seconds and ticks. A null provider means the current culture, and the result is marked
        // Local.
        return DateTime.SpecifyKind(DateTime.ParseExact(value.ToString(format), format, null), DateTimeKind.Local);
    }

    public static DateTime ParseFormatUtc(this DateTime value, string format)
    {
        // ToUniversalTime treats an Unspecified input as local before the trim, and the result is
        // marked Utc.
        return DateTime.SpecifyKind(DateTime.ParseExact(value.ToUniversalTime().ToString(format), format, null), DateTimeKind.Utc);
    }
}
