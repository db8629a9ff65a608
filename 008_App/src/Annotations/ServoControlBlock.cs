/*
 * Explicit 59-byte layout of a servo control block, with each field at a fixed and often unaligned
 * byte offset. The int at 55 ends exactly at byte 59.
 */
using System;
using System.Runtime.InteropServices;

namespace Annotations
{
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 59)]
	public struct ServoControlBlock
	{
		[FieldOffset(0)]
		public StatusHeader head;

		[FieldOffset(6)]
		public ControlFlags bits;

		/// <summary>
		/// Eleven bytes lie between bits at 6 and this field, and TrimSpeed occupies bytes 17 and
		/// 18, so TorqueScale begins at 19.
		/// </summary>
		[FieldOffset(17)]
		public short TrimSpeed;

		[FieldOffset(19)]
		public float TorqueScale;

		[FieldOffset(23)]
		public int PositionSetpoint;

		[FieldOffset(27)]
		public int TargetVelocity;

		[FieldOffset(31)]
		public float Frequency;

		[FieldOffset(35)]
		public float T_Amplitude;

		[FieldOffset(39)]
		public int T_DifferenceWeakener;

		[FieldOffset(43)]
		public int P_Amplitude;

		[FieldOffset(47)]
		public float TorqueCoefficient;

		[FieldOffset(51)]
		public int static_band;

		[FieldOffset(55)]
		public int dynamic_band;
	}
}
