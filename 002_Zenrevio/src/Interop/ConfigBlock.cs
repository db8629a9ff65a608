/*
 * Mirrors a packed byte layout made of sixteen single-byte flags followed by four 24-byte arrays.
 */
using System.Runtime.InteropServices;

namespace Interop
{
	/// <summary>
	/// Pack = 1 removes padding, so the block is 16 + 4 × 24 = 112 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct ConfigBlock
	{
		public byte Flag01;

		public byte Flag02;

		public byte Flag03;

		public byte Flag04;

		public byte Flag05;

		public byte Flag06;

		public byte Flag07;

		public byte Flag08;

		public byte Flag09;

		public byte Flag10;

		public byte Flag11;

		public byte Flag12;

		public byte Flag13;

		public byte Flag14;

		public byte Flag15;

		public byte Flag16;

		/// <summary>
		/// ByValArray with SizeConst 24 marshals each buffer inline as exactly 24 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] Buffer1;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] Buffer2;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] Buffer3;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] Buffer4;
	}
}
