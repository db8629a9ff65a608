/*
 * Navaid kinds VOR, ADF, Locator and ILS, numbered 0 to 3.
 */
namespace AircraftSystems {
    public enum NavaidType : int {
        VOR = 0,
        ADF = 1,
        Locator = 2,
        ILS = 3,
    }
}
