/*
 * Holds a single shared integer constant, BufferSize, equal to 128.
 */
namespace FlightSimBridge
{
	internal static class BufferSizes
	{
		internal const int BufferSize = 128;
	}
}
