/*
 * Struct that marshals an inline fixed array of exactly 27 PackedRecord entries.
 */
using App.Diagnostics;
using System.Runtime.InteropServices;
namespace FlightSimInterop
{
	internal struct ViewTable
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=27)]
		public PackedRecord[] Records;
	}
}
