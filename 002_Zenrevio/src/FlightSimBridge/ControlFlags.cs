/*
 * Eleven-byte fixed layout of control switches for native interop. Eight one-byte booleans sit at
 * offsets 0–7, then a byte at 8 and a 16-bit word at 9–10.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge;

[Serializable]
[StructLayout(LayoutKind.Explicit, Size = 11)]
public struct ControlFlags
{
	/// <summary>
	/// U1 marshalling keeps each bool to one byte instead of the four-byte Win32 BOOL default, and
	/// the consecutive explicit offsets depend on that.
	/// </summary>
	[FieldOffset(0)]
	[MarshalAs(UnmanagedType.U1)]
	public bool StartSystem;

	[FieldOffset(1)]
	[MarshalAs(UnmanagedType.U1)]
	public bool SetMainReference;

	[FieldOffset(2)]
	[MarshalAs(UnmanagedType.U1)]
	public bool SetTrimReference_Plus;

	[FieldOffset(3)]
	[MarshalAs(UnmanagedType.U1)]
	public bool SetTrimReference_Min;

	[FieldOffset(4)]
	[MarshalAs(UnmanagedType.U1)]
	public bool Reset_Trim;

	[FieldOffset(5)]
	[MarshalAs(UnmanagedType.U1)]
	public bool Shocking;

	[FieldOffset(6)]
	[MarshalAs(UnmanagedType.U1)]
	public bool Reset_Drive;

	[FieldOffset(7)]
	[MarshalAs(UnmanagedType.U1)]
	public bool AutoPilotOn;

	[FieldOffset(8)]
	public byte resByte;

	[FieldOffset(9)]
	public short resWord;
}
