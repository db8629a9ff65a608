/*
 * None is zero, followed by SubtypeMediaRange and AllMediaRange as one and two.
 */
namespace FlightSimInterop
{
    internal enum MediaRangeKind
    {
        None,
        SubtypeMediaRange,
        AllMediaRange
    }
}
