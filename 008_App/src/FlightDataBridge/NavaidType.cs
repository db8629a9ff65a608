/*
 * Navigation point categories numbered 0 to 6, with NONE at zero for an unset value.
 */
namespace FlightDataBridge {
    internal enum NavaidType {
        NONE = 0,

        AIRPORT = 1,

        INTERSECTION = 2,

        VOR = 3,

        NDB = 4,

        USER = 5,

        ATC = 6
    }
}
