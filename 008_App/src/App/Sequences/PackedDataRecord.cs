/*
 * Fixed-layout record mixing a Guid, an inline title, counts, two point blocks, doubles, two
 * time-stamp blocks and four int indexes, packed in declaration order.
 */
using System;
using System.Runtime.InteropServices;
namespace App.Sequences;
/// <summary>
/// Pack = 1 puts each field right after the previous one with no gap, so inserting or reordering
/// fields shifts every later offset.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PackedDataRecord
{
	public Guid Uuid;

	/// <summary>
	/// Inline 32-character buffer: at most 31 characters survive marshaling.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
	public string Title;

	public uint FirstCount;

	public uint SecondCount;

	public Vector3Block PrimaryPoint;

	public double Altitude;

	public uint Category;

	public Vector3Block SecondaryPoint;

	public double Bearing;

	public double Length;

	public double Width;

	public double Height;

	public double Heading;

	public double Speed;

	public double Elevation;

	public TimeStampBlock StartStamp;

	public TimeStampBlock EndStamp;

	public double Radius;

	public int IndexA;

	public int IndexB;

	public int IndexC;

	public int IndexD;
}
