/*
 * Packed ANSI struct: two strings, each an inline 48-char buffer, then six uints, with Pack = 1
 * leaving no padding.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	internal struct VersionInfo
	{
		/// <summary>
		/// ByValTStr keeps at most 47 characters, because the 48-char buffer includes the
		/// terminating null.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
		public string ProductName;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
		public string ProductDescription;

		public uint Major;

		public uint Minor;

		public uint Build;

		public uint Revision;

		public uint Flags;

		public uint Reserved;
	}
}
