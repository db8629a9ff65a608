/*
 * Three packed doubles X, Y and Z forming a 24-byte position vector.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct PositionVector
{
	public double X;

	public double Y;

	public double Z;
}
