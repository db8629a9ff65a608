/*
 * Byte-packed pair of an AtcParamType followed directly by a ValueUnion.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct RecordEntry
{
	public AtcParamType Info;

	public ValueUnion Value;
}
