/*
 * Packed, sequential record of one aircraft's position, orientation and flight values, laid out
 * byte for byte with no padding between fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Aviation.Simulation
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct AircraftData
	{
		public Vector3D Position;

		public PlanePosition Orientation;

		public uint Flags;

		public int Index;

		public int Count;

		public float Speed;

		public float Throttle;

		public float VerticalSpeed;

		public float Pitch;

		public float Roll;
	}
}
