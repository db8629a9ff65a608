/*
 * Byte-backed modes for periodic error updates, valued 0 to 2.
 */
namespace Dispatch
{
    internal enum PeriodicErrorMode : byte
    {
        PERROR_ADVANCED_UPDATE = 0,
        PERROR_BASIC_UPDATE = 1,
        PERROR_PERIOD = 2
    }
}
