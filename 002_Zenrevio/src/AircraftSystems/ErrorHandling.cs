/*
 * Three handling choices; Error is zero and so the default value.
 */
namespace AircraftSystems
{
    public enum ErrorHandling
    {
        Error,
        Ignore,
        Serialize
    }
}
