/*
 * Lays out the PC command record with no padding: the header at 0, the command bits at 6, the
 * 2-byte TrimSpeed at 17, then ten 4-byte fields from 19 to 58.
 */
using System;
using System.Runtime.InteropServices;

namespace SolriRia.ControlLoading
{
	[StructLayout(LayoutKind.Explicit, Size = 59)]
	[Serializable]
	public struct T_PcCommandStruct
	{
		[FieldOffset(0)]
		public T_Header head;			// 6 Bytes
		
		[FieldOffset(6)]
		public T_PcCommandBits bits;	// 11 Bytes
		
		[FieldOffset(17)]
		public Int16 TrimSpeed;			// 2 Bytes
		
		/// <summary>
		/// Because TrimSpeed ends at 19, every 4-byte field starts at an odd offset, and 19 + 10 ×
		/// 4 = 59 gives the declared size. Moving any field means moving all later ones.
		/// </summary>
		[FieldOffset(19)]
		public float TorqueScale;		// 4 Bytes

		[FieldOffset(23)]
		public Int32 PositionSetpoint;	// 4 Bytes

		[FieldOffset(27)]
		public Int32 TargetVelocity;	// 4 Bytes
		
		[FieldOffset(31)]
		public float Frequency;			// 4 Bytes

		[FieldOffset(35)]
		public float T_Amplitude;		// 4 Bytes

		[FieldOffset(39)]
		public Int32 T_DifferenceWeakener;// 4 Bytes

		[FieldOffset(43)]
		public Int32 P_Amplitude;		// 4 Bytes

		[FieldOffset(47)]
		public float TorqueCoefficient;	// 4 Bytes

		[FieldOffset(51)]
		public Int32 static_band;		// 4 Bytes
		
		[FieldOffset(55)]
		public Int32 dynamic_band;		// 4 Bytes
		// Total size: 59 Bytes
	}
}
