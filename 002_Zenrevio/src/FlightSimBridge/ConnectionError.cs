/*
 * Kinds of connection failure. Unknown is 0, so a default-initialized value reads as Unknown.
 */
namespace FlightSimBridge;

public enum ConnectionError
{
	Unknown,
	Timeout,
	ProtocolMismatch
}
