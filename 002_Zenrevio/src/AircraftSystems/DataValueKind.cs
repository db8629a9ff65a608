/*
 * Value type tags; Unknown is 0 and is the default for uninitialised fields.
 */
namespace AircraftSystems
{
    public enum DataValueKind
    {
        Unknown,
        Float64,
        Int32,
        String
    }
}
