/*
 * Fixed 22-byte command image: a CommandHeader at offset 0, then sixteen booleans at consecutive
 * offsets 6 to 21. Each bool is marshaled as a single byte (U1) rather than the default four-byte
 * Windows BOOL, which keeps every offset and the total size as declared.
 */
using System;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 22)]
	public struct DriveControlWord
	{
		/// <summary>
		/// The header gets bytes 0 to 5, since the first flag is placed at offset 6; being private,
		/// it cannot be set from outside the struct, so callers set only the flags.
		/// </summary>
		[FieldOffset(0)]
		private CommandHeader head;

		[FieldOffset(6)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Switch_On;

		[FieldOffset(7)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Enable_Voltage;

		[FieldOffset(8)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Quick_Stop;

		[FieldOffset(9)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Enable_operation;

		[FieldOffset(10)]
		[MarshalAs(UnmanagedType.U1)]
		public bool New_Setpoint;

		[FieldOffset(11)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Change_Set_Imediatly;

		[FieldOffset(12)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Abs_Rel;

		[FieldOffset(13)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Fault_Reset;

		[FieldOffset(14)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Stop;

		[FieldOffset(15)]
		[MarshalAs(UnmanagedType.U1)]
		public bool reserved_1;

		[FieldOffset(16)]
		[MarshalAs(UnmanagedType.U1)]
		public bool reserved_2;

		[FieldOffset(17)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Manufacturer_Specific_1;

		[FieldOffset(18)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Manufacturer_Specific_2;

		[FieldOffset(19)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Manufacturer_Specific_3;

		[FieldOffset(20)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Manufacturer_Specific_4;

		[FieldOffset(21)]
		[MarshalAs(UnmanagedType.U1)]
		public bool Manufacturer_Specific_5;
	}
}
