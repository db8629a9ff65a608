/*
 * Compile-time constant of 128 for payload size, copied into each caller when it is compiled.
 */
namespace FlightSimInterop
{
	internal static class ProtocolLimits
	{
		internal const int MaxPayloadSize = 128;
	}
}
