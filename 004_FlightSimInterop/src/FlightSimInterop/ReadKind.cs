/*
 * Read variants numbered implicitly: Read is 0, and the typed reads run from 1 to 9.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal enum ReadKind
    {
        Read,
        ReadAsInt32,
        ReadAsInt64,
        ReadAsBytes,
        ReadAsString,
        ReadAsDecimal,
        ReadAsDateTime,
        ReadAsDateTimeOffset,
        ReadAsDouble,
        ReadAsBoolean
    }
}
