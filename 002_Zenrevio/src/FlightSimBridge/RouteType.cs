/*
 * Public enum with a single member, Rte, valued zero.
 */
namespace FlightSimBridge
{
    public enum RouteType
	{
        Rte
    }
}
