/*
 * Interop record of two ints followed by two fixed six-element inline arrays, one of values and
 * one of codes.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
	internal struct DeviceRecord
	{
		public int Id;

		public int Count;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public int[] Values;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public byte[] Codes;
	}
}
