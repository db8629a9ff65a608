/*
 * Two link directions; Uplink is zero and so the default value.
 */
namespace FlightSimInterop
{
    internal enum LinkDirection
    {
        Uplink,
        Downlink
    }
}
