/*
 * Route kind enum whose single member is Rte, valued 0.
 */
namespace AircraftSystems {
    public enum RouteType : int {
        Rte = 0,
    }
}
