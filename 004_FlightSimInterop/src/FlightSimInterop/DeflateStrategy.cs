/*
 * Names a deflate strategy, with Default at 0, so an unset field selects it.
 */
namespace FlightSimInterop;

internal enum DeflateStrategy
{
	Default,
	Filtered,
	HuffmanOnly
}
