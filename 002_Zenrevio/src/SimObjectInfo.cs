/*
 * Packed record for one object: index, GUID, four fixed-size inline text fields, latitude,
 * longitude and an order number.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct SimObjectInfo
{
	public uint Index;

	public Guid Id;

	/// <summary>
	/// Each text field is a fixed 260-slot inline buffer that includes the terminating null.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	public string Name;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	public string Path;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	public string Author;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	public string Comment;

	public double Latitude;

	public double Longitude;

	public uint Order;
}
