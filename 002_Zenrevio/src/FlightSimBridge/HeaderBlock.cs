/*
 * Holds an 8-byte inline tag, four bytes and two shorts, totalling 16 bytes with no padding.
 */
namespace FlightSimBridge {
	internal struct HeaderBlock {
		/// <summary>
		/// Marshals as eight inline bytes, not as a pointer to an array.
		/// </summary>
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Tag;
		public byte FieldByteA;
		public byte FieldByteB;
		public byte FieldByteC;
		public byte FieldByteD;
		public short FieldShortA;
		public short FieldShortB;
	}
}
