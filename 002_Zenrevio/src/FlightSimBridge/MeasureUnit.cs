/*
 * Selects radians, degrees or meters as an int-backed code, radians being zero.
 */
namespace FlightSimBridge
{
    internal enum MeasureUnit : int
    {
        RADIANS = 0,
        DEGREES = 1,
        METERS = 2
    }
}
