/*
 * Three media range modes, with None as 0 and the default.
 */
namespace FlightSimInterop
{
    internal enum MediaRangeMode
    {
        None,
        SubtypeMediaRange,
        AllMediaRange
    }
}
