/*
 * Packed holder of one int, tagged by a SimVarInfo attribute with a name and "Bool".
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct SimVarHolder
{
	[SimVarInfo("IS LATITUDE LONGITUDE FREEZE ON", "Bool")]
	public int Enabled;
}
