/*
 * Two one-letter string constants, compiled into each caller as literals.
 */
namespace FlightSimInterop;

internal struct ChannelCodes
{
	public const string SendCode = "s";

	public const string UpdateCode = "u";
}
