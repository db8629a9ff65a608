/*
 * Radio state codes Inop, StandBy and ComInProg, numbered 0 to 2.
 */
namespace AircraftSystems {
    public enum RadioStatus : int {
        Inop = 0,
        StandBy = 1,
        ComInProg = 2,
    }
}
