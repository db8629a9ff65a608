/*
 * Line pattern choice, Solid through DashDotDot plus Custom, numbered 0 to 5.
 */
namespace AircraftSystems {
    public enum LineStyle : int {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        Custom = 5,
    }
}
