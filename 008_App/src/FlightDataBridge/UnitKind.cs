/*
 * Unit tags for angle and distance values: radians, degrees or meters.
 */
namespace FlightDataBridge {
    internal enum UnitKind {
        RADIANS,

        DEGREES,

        METERS
    }
}
