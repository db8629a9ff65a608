/*
 * Public enum of two link directions; Uplink is zero.
 */
namespace FlightSimBridge
{
    public enum LinkDirection
	{
        Uplink,
        Downlink
    }
}
