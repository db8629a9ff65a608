/*
 * Where a start position lies: none, a parking spot or a runway.
 */
namespace FlightDataBridge {
    internal enum StartLocation {
        NONE,

        PARKING,

        RUNWAY
    }
}
