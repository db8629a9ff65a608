/*
 * Three single-precision floats, X, Y and Z, packed into twelve bytes.
 */
using System;
using System.Runtime.InteropServices;
namespace FlightSimInterop
{
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct Vector3Packet
	{
		public Single X;
		public Single Y;
		public Single Z;
	}
}
