/*
 * Line cap sources are none, a path, or an adjustable arrow; None is zero.
 */
namespace FlightSimInterop
{
    internal enum LineCapKind
    {
        None,
        Path,
        AdjustableArrow
    }
}
