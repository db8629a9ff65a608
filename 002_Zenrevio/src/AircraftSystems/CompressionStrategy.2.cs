/*
 * Three strategy choices valued 0 to 2, with Default as zero.
 */
namespace AircraftSystems
{
	internal enum CompressionStrategy
	{
		Default,
		Filtered,
		HuffmanOnly
	}
}
