/*
 * Packed native record for a world object: a size word, a GUID, four fixed-length strings, a
 * position and a flags word.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct WorldObjectInfo
{
	public uint StructSize;

	public Guid ObjectGuid;

	/// <summary>
	/// ByValTStr with the default ANSI charset gives 260 inline bytes per string, holding up to 259
	/// characters plus a terminator. With Pack = 1, Latitude lands at offset 1060 and the struct
	/// totals 1080 bytes.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	public string FileName;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	public string Name;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	public string Category;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	public string Tag;

	public double Latitude;

	public double Longitude;

	public uint Flags;
}
