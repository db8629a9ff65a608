/*
 * Simulator platform identifiers with explicit values 0 to 3, so stored numbers stay stable.
 */
namespace FlightDataBridge {
    public enum SimPlatform {
        MSFS = 0,

        XPlane = 1,

        Embedded = 2,

        SimConnect = 3
    }
}
