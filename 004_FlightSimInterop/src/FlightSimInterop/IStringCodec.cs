/*
 * Pairs an Encode method with a Decode method, each mapping a string to a string.
 */
namespace FlightSimInterop;

internal interface IStringCodec
{
	string Encode(string p0);

	string Decode(string p0);
}
