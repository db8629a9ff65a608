/*
 * Three doubles packed back to back: 24 bytes, no padding.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct Position3D
{
	public double X;

	public double Y;

	public double Z;
}
