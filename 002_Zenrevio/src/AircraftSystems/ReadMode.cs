/*
 * Selects a read target: plain Read is 0, followed by typed variants from Int32 to Boolean.
 */
namespace AircraftSystems
{
    internal enum ReadMode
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

        ReadAsBoolean,
    }
}
