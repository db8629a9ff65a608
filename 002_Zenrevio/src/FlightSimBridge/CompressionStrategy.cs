/*
 * Three compression strategies; Default is zero, so an unset value means Default.
 */
namespace FlightSimBridge
{
	internal enum CompressionStrategy
	{
		Default,
		Filtered,
		HuffmanOnly
	}
}
