/*
 * Public enum of seven reader states; Error is the zero default.
 */
namespace FlightSimBridge
{
    public enum ReaderToken
	{
        Error,
        Closed,
        Object,
        Array,
        Constructor,
        Property,
        Start
    }
}
