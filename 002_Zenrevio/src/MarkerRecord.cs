/*
 * Packed record: a RecordHeader followed by an inline string field of SizeConst 1.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct MarkerRecord
{
	public RecordHeader Header;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
	[MarkerField]
	public string Marker;
}
