/*
 * Maps a 59-byte servo control block by explicit offsets, so field positions do not depend on the
 * types' own alignment. From offset 17 on, the fields sit back to back: TrimSpeed takes two bytes,
 * and the four-byte values start at 19, 23 and so on up to 55.
 */
namespace FlightSimBridge {
	[System.Serializable]
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 59)]
	public struct ServoControlBlock {
		[System.Runtime.InteropServices.FieldOffset(0)]
		public StatusHeader head;
		/// <summary>
		/// Offset 6 leaves six bytes for head, and eleven bytes for bits before TrimSpeed at 17.
		/// </summary>
		[System.Runtime.InteropServices.FieldOffset(6)]
		public ControlFlags bits;
		[System.Runtime.InteropServices.FieldOffset(17)]
		public short TrimSpeed;
		[System.Runtime.InteropServices.FieldOffset(19)]
		public float TorqueScale;
		[System.Runtime.InteropServices.FieldOffset(23)]
		public int PositionSetpoint;
		[System.Runtime.InteropServices.FieldOffset(27)]
		public int TargetVelocity;
		[System.Runtime.InteropServices.FieldOffset(31)]
		public float Frequency;
		[System.Runtime.InteropServices.FieldOffset(35)]
		public float T_Amplitude;
		[System.Runtime.InteropServices.FieldOffset(39)]
		public int T_DifferenceWeakener;
		[System.Runtime.InteropServices.FieldOffset(43)]
		public int P_Amplitude;
		[System.Runtime.InteropServices.FieldOffset(47)]
		public float TorqueCoefficient;
		[System.Runtime.InteropServices.FieldOffset(51)]
		public int static_band;
		/// <summary>
		/// Its four bytes end at offset 59, which is exactly the declared Size.
		/// </summary>
		[System.Runtime.InteropServices.FieldOffset(55)]
		public int dynamic_band;
	}
}
