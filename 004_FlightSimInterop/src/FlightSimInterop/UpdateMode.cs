/*
 * Byte-sized update choices; ADVANCED is 0, so a zeroed value selects it.
 */
namespace FlightSimInterop
{
    internal enum UpdateMode : byte
    {
        PERROR_ADVANCED_UPDATE = 0,
        PERROR_BASIC_UPDATE = 1,
        PERROR_PERIOD = 2
    }
}
