/*
 * Three packed doubles in X, Y, Z order, taking 24 bytes with no padding.
 */
using System.Runtime.InteropServices;

namespace Aviation.Simulation
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct Vector3D
	{
		public double X;

		public double Y;

		public double Z;
	}
}
