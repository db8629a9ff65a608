/*
 * Single-member enum whose only value, version, is 50.
 */
namespace FlightSimInterop;

internal enum ProtocolVersion
{
	version = 50
}
