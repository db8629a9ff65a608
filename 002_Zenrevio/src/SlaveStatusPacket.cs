/*
 * Explicit 27-byte layout: header at 0, status bits at 6, int absolute and relative positions at
 * 17 and 21, and a ushort state at 25.
 */
using System;
using System.Runtime.InteropServices;

[Serializable]
[StructLayout(LayoutKind.Explicit, Size = 27)]
public struct SlaveStatusPacket
{
	[FieldOffset(0)]
	public PacketHeader head;

	[FieldOffset(6)]
	public StatusBits bits;

	[FieldOffset(17)]
	public int ABS_Position;

	[FieldOffset(21)]
	public int Rel_Position;

	[FieldOffset(25)]
	public ushort Slave_State;
}
