/*
 * Native block of three header bytes followed by fixed inline arrays. It uses the default
 * sequential struct layout, and every field is byte-sized, so no padding is added. The size is 3 +
 * 8 + 16 + 7 × 128 = 923 bytes. A default instance holds null arrays until they are assigned.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	internal struct PacketBlock
	{
		public byte Version;

		public byte Kind;

		public byte Flags;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Signature;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[] Nonce;

		/// <summary>
		/// Seven 128-byte chunks follow in order, giving 896 bytes of the total.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] Chunk1;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] Chunk2;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] Chunk3;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] Chunk4;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] Chunk5;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] Chunk6;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[] Chunk7;
	}
}
