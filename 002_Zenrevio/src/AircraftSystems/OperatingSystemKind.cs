/*
 * Unknown is the zero value, so an unassigned field defaults to it.
 */
namespace AircraftSystems
{
    internal enum OperatingSystemKind : int
    {
        Unknown,
        Windows,
        Linux,
        Darwin,
        FreeBSD
    }
}
