/*
 * Packed native record of an aircraft's identity text, location, altitude and numeric status, with
 * fields in declaration order and no padding.
 */
using System.Runtime.InteropServices;

namespace Annotations
{
	[global::System.Runtime.InteropServices.StructLayout(
		global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct AircraftIdentity
	{
		/// <summary>
		/// This is an inline 16-character buffer, and one slot holds the terminator, so longer ids
		/// are cut to 15 characters when marshaled.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string AtcId;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string AtcAirline;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string Title;

		public GeoLocation Location;

		public AltitudeInfo Altitude;

		public int Index;

		public int Channel;

		public uint Mode;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
		public string Callsign;
	}
}
