/*
 * Three packed floats in X, Y, Z order, 12 bytes when marshaled.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct Vector3f
	{
		public float X;

		public float Y;

		public float Z;
	}
}
