/*
 * Describes a binary header whose fields are laid out in declaration order with no padding (Pack =
 * 1), so it can be marshaled to or from a raw byte block.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct ArchiveHeader
	{
		public VersionInfo CreatedTime;

		public uint Attributes;

		public uint Offset1;

		public uint Offset2;

		public uint Offset3;

		public uint Offset4;

		public uint Offset5;

		public uint Offset6;

		public uint Offset7;

		public FixedPacket CreatedDate;

		public FixedPacket ModifiedDate;

		public ushort Count1;

		public ushort Count2;

		public ushort Count3;

		/// <summary>
		/// When marshaled, each of these inline arrays takes exactly 256 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] Data1;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
		public byte[] Data2;
	}
}
