/*
 * Packed native layout of one facility: identifiers, then four fixed inline strings, then
 * latitude, longitude and elevation in feet.
 */
using System;
using System.Runtime.InteropServices;

namespace Aviation.Simulation
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct FacilityRecord
	{
		public uint UniqueId;

		public Guid Guid;

		/// <summary>
		/// Each string fills an inline buffer of 260 characters that includes the terminator, so
		/// longer values are cut off when marshalled.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string Name;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string Region;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string Country;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string City;

		public double Latitude;

		public double Longitude;

		public uint ElevationFeet;
	}
}
