/*
 * A packed 8-byte record: one unsigned and two signed 16-bit values, then two bytes.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct SensorDataRecord
	{
		public ushort Value1;

		public short Value2;

		public short Value3;

		public byte Byte1;

		public byte Byte2;
	}
}
