/*
 * Three media range levels, none, subtype or all, with None at zero.
 */
namespace FlightSimBridge
{
	internal enum MediaRangeMode
    {
        None,
        SubtypeMediaRange,
        AllMediaRange
    }
}
