/*
 * Three packed floats X, Y and Z, 12 bytes when marshalled.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct Vector3Data
	{
		public float X;

		public float Y;

		public float Z;
	}
}
