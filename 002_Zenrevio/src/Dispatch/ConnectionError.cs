/*
 * Kinds of connection failure; Unknown is the zero default value.
 */
namespace Dispatch
{
	public enum ConnectionError
	{
		Unknown,
		Timeout,
		ProtocolMismatch
	}
}
