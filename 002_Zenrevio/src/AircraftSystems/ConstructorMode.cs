/*
 * A two-valued switch; Default is 0, the value an unassigned field holds.
 */
namespace AircraftSystems
{
    public enum ConstructorMode
    {
        Default,
        AllowNonPublicDefaultConstructor
    }
}
