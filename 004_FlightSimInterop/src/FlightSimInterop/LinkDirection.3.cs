/*
 * Names two link directions, with Uplink as the zero default and Downlink as 1.
 */
namespace FlightSimInterop
{
    internal enum LinkDirection
    {
        Uplink = 0,
        Downlink = 1
    }
}
