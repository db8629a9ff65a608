/*
 * An explicit 27-byte layout: head at offset 0, bits at 6, positions at 17 and 21, and a 2-byte
 * state at 25 that ends the record.
 */
using System;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 27)]
	public struct ServoStatusRecord
	{
		[FieldOffset(0)]
		public CommandHeader head;

		[FieldOffset(6)]
		public ControlStatus bits;

		[FieldOffset(17)]
		public int ABS_Position;

		[FieldOffset(21)]
		public int Rel_Position;

		[FieldOffset(25)]
		public ushort Slave_State;
	}
}
