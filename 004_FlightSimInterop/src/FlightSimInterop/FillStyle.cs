/*
 * Fill kinds 0 through 3; None is zero, the default for new values.
 */
namespace FlightSimInterop
{
    internal enum FillStyle
    {
        None = 0,
        Solid = 1,
        Hatch = 2,
        Texture = 3,
    }
}
