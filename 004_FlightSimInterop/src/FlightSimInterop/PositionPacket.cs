/*
 * Byte-packed snapshot of position, attitude, flags, sequence and status, plus single-precision
 * pitch, bank, heading, airspeed and altitude.
 */
using System;
using System.Runtime.InteropServices;
namespace FlightSimInterop
{
	/// <summary>
	/// Pack=1 removes padding, so the field order here fixes the byte layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct PositionPacket
	{
		public Position3D Position;
		public Orientation Attitude;
		public UInt32 Flags;
		public Int32 Sequence;
		public Int32 Status;
		public Single Pitch;
		public Single Bank;
		public Single Heading;
		public Single Airspeed;
		public Single Altitude;
	}
}
