/*
 * Fixed 59-byte wire image whose fields sit at hand-set offsets with no alignment padding;
 * TorqueScale, for instance, starts at the odd offset 19, right after the two-byte TrimSpeed at
 * 17.
 */
using System;
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 59)]
	public struct MotorParameters
	{
		[FieldOffset(0)]
		public CommandHeader head;

		/// <summary>
		/// bits spans offsets 6 to 16, since TrimSpeed begins at 17.
		/// </summary>
		[FieldOffset(6)]
		public ControlState bits;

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
