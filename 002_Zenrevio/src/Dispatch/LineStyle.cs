/*
 * Line dash styles with explicit values, Solid = 0 through Custom = 5.
 */
namespace Dispatch
{
    public enum LineStyle
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        Custom = 5
    }
}
