/*
 * Options for treating a date-time's zone; Local is 0, the default.
 */
namespace App.Sequences
{
    internal enum DateTimeZoneHandling
    {
        Local,
        Utc,
        Unspecified,
        RoundtripKind
    }
}
