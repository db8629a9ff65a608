/*
 * Timestamp kinds; Local (0) is the default.
 */
namespace Annotations
{
    internal enum TimeStampKind
    {
        Local = 0,
        Utc = 1,
        Unspecified = 2,
        RoundtripKind = 3,
    }
}
