/*
 * Integer index constants. Being const, each use is replaced by its value at compile time.
 */
namespace FlightSimBridge;

internal static class ConfigConstants
{
	public const int PrimaryIndex = 5;

	public const int SecondaryIndex = 6;

	public const int TertiaryIndex = 6;
}
