/*
 * One-byte-packed sequential record pairing an AtcParamType with a caption string marshalled
 * inline.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct CaptionRecord
{
	public AtcParamType Info;

	[Unit]
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
	public string Caption;
}
