/*
 * Extension helpers on DateTime that compare with the current UTC time, trim sub-second ticks, and
 * format or parse with fixed patterns; each one works only on the values passed in and shares no
 * state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FlightSimInterop
{
    internal static class DateTimeExtensions
    {
        public static bool IsInFuture(this DateTime value)
        {
            // Compares against UTC; a local-kind value is converted to UTC first.
            return (value.Kind == DateTimeKind.Local ? value.ToUniversalTime() : value) > DateTime.UtcNow;
        }
        public static DateTime Normalize(this DateTime value)
        {
            // Subtracting Ticks % TicksPerSecond drops the fraction, so 10:15:30.750 becomes
            // 10:15:30.000 with the same Kind; if construction fails, the input is returned
            // unchanged.
            try { return new DateTime(value.Ticks - value.Ticks % TimeSpan.TicksPerSecond, value.Kind); }catch { return value; }
        }
        public static string ToFullDateTimeString(this DateTime value)
        {
            // hh is a 12-hour clock, so tt adds the AM/PM designator; day and month names come
            // from the current culture.
            return String.Format("{0:dddd MMMM dd yyyy} {0:hh:mm tt}", value);
        }
        public static string ToTimeString(this DateTime value)
        {
            return String.Format("{0:hh:mm tt}", value);
        }
        public static bool IsValid(this DateTime value)
        {
            // Ticks is never negative, so only DateTime.MinValue counts as invalid.
            return value.Ticks > 0;
        }
        public static bool IsNullOrFuture(this DateTime? value)
        {
            // True for any non-null value other than DateTime.MinValue.
            return value != null && value.GetValueOrDefault().Ticks > 0;
        }
        public static DateTime ParseWithFormat(this DateTime value, string text)
        {
            // Only text is read; it is tried with the current culture first, then parsed with the
            // invariant culture, which throws if that parse also fails.
            return DateTime.TryParse(text, out DateTime parsed) ? parsed : DateTime.Parse(text, CultureInfo.InvariantCulture);
        }
        public static string ToSortableString(this DateTime value)
        {
            // The "s" pattern gives yyyy-MM-ddTHH:mm:ss with no offset, so string order matches
            // time order.
            return value.ToString("s", CultureInfo.InvariantCulture);
        }
        public static DateTime ToParsedDate(this DateTime value, string text)
        {
            // RoundtripKind keeps a trailing Z as Utc and leaves a string with no offset as
            // Unspecified.
            return DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }
    }
}
