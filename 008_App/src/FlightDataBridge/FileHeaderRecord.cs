/*
 * Fixed-layout header record whose string fields marshal as inline character buffers of 16, 16, 64
 * and 10 characters.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.FlightSimulator.SimConnect;

namespace FlightDataBridge;

/// <summary>
/// Pack = 1 removes alignment padding, so the byte layout follows field order exactly, and
/// reordering fields changes the record format.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct FileHeaderRecord
{
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
	public string Title;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
	public string Author;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
	public string FilePath;

	public NavaidType Created;

	public SIMCONNECT_DATA_LATLONALT Version;

	public int Major;

	public int Minor;

	public uint Flags;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
	public string Tag;
}
