/*
 * Six line patterns, from Solid at zero to Custom at five.
 */
namespace Dispatch
{
    internal enum LinePattern
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        Custom = 5,
    }
}
