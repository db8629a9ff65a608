/*
 * Two directions, with Uplink as zero and Downlink as one.
 */
namespace FlightSimInterop
{
    internal enum LinkDirection
    {
        Uplink,
        Downlink
    }
}
