/*
 * Union of alternative views of one value. Every field starts at offset 0, so writing one field
 * reinterprets the same bytes through all the others, and only the field last written holds
 * meaningful data. IntValue and SignedIntValue read the same 32 bits.
 */
using System.Runtime.InteropServices;

namespace Aviation.Simulation
{
	[StructLayout(LayoutKind.Explicit, Pack = 8)]
	internal struct SimValue
	{
		[FieldOffset(0)]
		public uint UIntValue;

		[FieldOffset(0)]
		public int IntValue;

		[FieldOffset(0)]
		public int SignedIntValue;

		[FieldOffset(0)]
		public float FloatValue;

		[FieldOffset(0)]
		public double DoubleValue;

		[FieldOffset(0)]
		public DualWord DualWordValue;

		[FieldOffset(0)]
		public FlightRecord FlightRecordValue;

		[FieldOffset(0)]
		public DataEntry NavigationDataValue;

		[FieldOffset(0)]
		public RunwayInfo RunwayInfoValue;

		[FieldOffset(0)]
		public ApproachInfo ApproachInfoValue;
	}
}
