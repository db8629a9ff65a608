/*
 * Marshals as 28 bytes: seven one-byte flags at offsets 0 to 6, a 13-byte inline array at 7 to 19,
 * then two four-byte integers at offsets 20 and 24.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	internal struct ConfigBlock
	{
		[MarshalAs(UnmanagedType.U1)]
		public byte Flag1;

		[MarshalAs(UnmanagedType.U1)]
		public byte Flag2;

		[MarshalAs(UnmanagedType.U1)]
		public byte Flag3;

		[MarshalAs(UnmanagedType.U1)]
		public byte Flag4;

		[MarshalAs(UnmanagedType.U1)]
		public byte Flag5;

		[MarshalAs(UnmanagedType.U1)]
		public byte Flag6;

		[MarshalAs(UnmanagedType.U1)]
		public byte Flag7;

		/// <summary>
		/// Inline only when marshaled; in managed memory Data is an array reference, null in a
		/// default struct.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
		public byte[] Data;

		[MarshalAs(UnmanagedType.I4)]
		public int Value1;

		[MarshalAs(UnmanagedType.I4)]
		public int Value2;
	}
}
