/*
 * Filter choice enum with a single member, Default, valued 0.
 */
namespace AircraftSystems
{
    internal enum FilterKind
    {
        Default
    }
}
