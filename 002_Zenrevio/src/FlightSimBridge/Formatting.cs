/*
 * Public enum choosing unindented output, which is zero, or indented output.
 */
namespace FlightSimBridge
{
    public enum Formatting
	{
        None,
        Indented
    }
}
