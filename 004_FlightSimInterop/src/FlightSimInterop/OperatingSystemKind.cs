/*
 * Platform kinds; Unknown is 0, the value of an unset field.
 */
namespace FlightSimInterop
{
    internal enum OperatingSystemKind
    {
        Unknown = 0,
        Windows = 1,
        Linux = 2,
        Darwin = 3,
        FreeBSD = 4
    }
}
