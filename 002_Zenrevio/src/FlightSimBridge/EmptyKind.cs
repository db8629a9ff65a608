/*
 * Enum with a single member, Unspecified, explicitly set to zero.
 */
namespace FlightSimBridge
{
	internal enum EmptyKind
	{
		Unspecified = 0
	}
}
