/*
 * Three packed doubles in X, Y, Z order, 24 bytes when marshaled.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct Vector3d
	{
		public double X;

		public double Y;

		public double Z;
	}
}
