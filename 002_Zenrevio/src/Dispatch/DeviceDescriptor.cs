/*
 * Device record with fixed 250-byte and 4-byte arrays followed by size, flag and checksum fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
	internal struct DeviceDescriptor
	{
		[MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 250)]
		public byte[] Description;

		[MarshalAs(UnmanagedType.ByValArray, ArraySubType = UnmanagedType.I1, SizeConst = 4)]
		public byte[] Code;

		public ushort Width;

		public ushort Height;

		public byte Flags;

		/// <summary>
		/// Default alignment puts Checksum at offset 260, skipping one byte after Flags at 258.
		/// </summary>
		public ushort Checksum;
	}
}
