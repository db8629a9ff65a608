/*
 * Line end cap choices; None is 0, the default value.
 */
namespace AircraftSystems
{
    public enum LineCapKind
    {
        None,
        Path,
        AdjustableArrow
    }
}
