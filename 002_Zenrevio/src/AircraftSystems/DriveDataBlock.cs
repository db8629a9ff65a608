/*
 * Sequential with Pack = 1, so members sit back to back without padding; each offset is the sum of
 * the preceding members' marshaled sizes.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct DriveDataBlock
	{
		public ZoneKind Header;

		public uint Value1;

		public uint Value2;

		public int Value3;

		public _AIvc9oNpmgu49fIRyjECthgJvit Info1;

		public ParkingType Info2;

		public uint Value4;

		public ModeInfo Info3;

		public SourceInfo Info4;

		public SurfaceType Surface;
	}
}
