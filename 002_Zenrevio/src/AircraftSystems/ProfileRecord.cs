/*
 * Record whose byte arrays marshal inline: three single-byte header fields, an 8-byte Key, a
 * 16-byte Token and seven 128-byte data blocks, totalling 923 bytes in sequential struct order.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	internal struct ProfileRecord
	{
		public byte						Type;
		public byte						Flags;
		public byte						Status;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[]					Key;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
		public byte[]					Token;
		/// <summary>
		/// Data0 through Data6 together span 896 bytes, as seven consecutive blocks of 128 bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[]					Data0;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[]					Data1;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[]					Data2;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[]					Data3;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[]					Data4;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[]					Data5;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
		public byte[]					Data6;
	}
}
