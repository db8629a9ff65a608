/*
 * Device state where Inop, value 0, is what an unset field holds.
 */
namespace FlightSimInterop
{
    internal enum DeviceState
    {
        Inop,
        StandBy,
        ComInProg
    }
}
