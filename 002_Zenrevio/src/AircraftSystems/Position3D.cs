/*
 * Packed triple of doubles: 24 bytes, with X, Y and Z in order.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct Position3D
	{
		public double X;

		public double Y;

		public double Z;
	}
}
