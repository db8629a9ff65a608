/*
 * Four ways of treating a DateTime's zone; Local is the zero default.
 */
namespace Dispatch
{
    public enum DateTimeZoneMode
    {
        Local,
        Utc,
        Unspecified,
        RoundtripKind
    }
}
