/*
 * Three escaping modes for text output, with Default at zero as the default.
 */
namespace FlightSimBridge
{
	public enum EscapeMode
	{
		Default,
		EscapeNonAscii,
		EscapeHtml
	}
}
