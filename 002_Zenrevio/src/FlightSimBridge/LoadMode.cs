/*
 * Public enum choosing Ignore, which is zero, or Load.
 */
namespace FlightSimBridge
{
    public enum LoadMode
	{
        Ignore,
        Load
    }
}
