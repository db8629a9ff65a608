/*
 * Picks a text escaping mode: default, escape non-ASCII, or escape HTML.
 */
namespace AircraftSystems
{
	public enum EncodingMode
	{
		Default,
		EscapeNonAscii,
		EscapeHtml
	}
}
