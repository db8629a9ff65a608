/*
 * Three packed unsigned integers with no padding, 12 bytes when marshaled.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct VersionInfo
	{
		public uint Value1;

		public uint Value2;

		public uint Value3;
	}
}
