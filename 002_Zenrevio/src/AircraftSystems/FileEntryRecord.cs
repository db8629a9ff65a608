/*
 * A packed record that is marshaled field by field with no padding, so it matches a fixed-size
 * binary layout; each string takes a fixed 260-character inline buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct FileEntryRecord
	{
		public uint Version;

		public Guid Id;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string Name;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string Path;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string Title;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string Description;

		public double Latitude;

		public double Longitude;

		public uint Size;
	}
}
