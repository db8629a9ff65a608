/*
 * Tells ATC initialisation whether the aircraft starts parked or already en route.
 */
namespace FlightDataBridge {
    internal enum AtcInitReason {
        INIT_PARKED,

        INIT_ENROUTE
    }
}
