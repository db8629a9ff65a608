/*
 * Line dash patterns, from Solid (0) to Custom (5).
 */
namespace DictionaryViews
{
    internal enum LineDashStyle
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        Custom = 5,
    }
}
