/*
 * Target category codes; AIRCRAFT and AIRPLANE share the value 2.
 */
namespace AircraftSystems {
    internal enum TargetCategory : int {
        USER = 0,
        ALL = 1,
        AIRCRAFT = 2,
        AIRPLANE = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5,
        WEAPON = 6,
    }
}
