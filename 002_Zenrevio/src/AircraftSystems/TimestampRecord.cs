/*
 * Packed 26-byte record made up of four 32-bit counters, then year, month and day as ushorts and
 * the time-of-day parts as single bytes.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct TimestampRecord
	{
		public uint						TimestampLow;
		public uint						TimestampMid;
		public uint						TimestampHigh;
		public uint						Sequence;
		public ushort					Year;
		public ushort					Month;
		public ushort					Day;
		public byte						Hour;
		public byte						Minute;
		public byte						Second;
		public byte						Millisecond;
	}
}
