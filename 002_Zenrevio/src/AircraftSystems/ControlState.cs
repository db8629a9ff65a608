/*
 * Fixed 11-byte native image of control inputs. Eight flags each take one byte (U1) at offsets 0
 * to 7, so AutoPilotOn is byte 7. Fields at 8 to 10 fill the rest, and Size pins the total.
 */
using System;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 11)]
	public struct ControlState
	{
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

		/// <summary>
		/// resByte sits at byte 8 and resWord at bytes 9 and 10; the short starts at an odd offset.
		/// </summary>
		[FieldOffset(8)]
		public byte resByte;

		[FieldOffset(9)]
		public short resWord;
	}
}
