/*
 * Fixes a byte-packed record: five fields of one type, a summary, twenty status bytes, three int
 * counters and three flag bytes, in declaration order. Pack = 1 leaves no padding anywhere, so the
 * record's size is the plain sum of its field sizes.
 */
namespace FlightSimBridge {
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct FlightDataPacket {
		public _KxQAyHjOm9megrfl6ia77pHuefWA Primary;
		public _KxQAyHjOm9megrfl6ia77pHuefWA Secondary;
		public _KxQAyHjOm9megrfl6ia77pHuefWA Tertiary;
		public _KxQAyHjOm9megrfl6ia77pHuefWA Quaternary;
		public _KxQAyHjOm9megrfl6ia77pHuefWA Quinary;
		public _08lMgEP67oUb0u5PC0ykyq7Rnqb Summary;
		/// <summary>
		/// StatusByteA through StatusByteT are twenty bytes back to back, followed directly by the
		/// counters.
		/// </summary>
		public byte StatusByteA;
		public byte StatusByteB;
		public byte StatusByteC;
		public byte StatusByteD;
		public byte StatusByteE;
		public byte StatusByteF;
		public byte StatusByteG;
		public byte StatusByteH;
		public byte StatusByteI;
		public byte StatusByteJ;
		public byte StatusByteK;
		public byte StatusByteL;
		public byte StatusByteM;
		public byte StatusByteN;
		public byte StatusByteO;
		public byte StatusByteP;
		public byte StatusByteQ;
		public byte StatusByteR;
		public byte StatusByteS;
		public byte StatusByteT;
		/// <summary>
		/// The three ints start right after the status bytes, even when that offset is not a
		/// multiple of four.
		/// </summary>
		public int CounterA;
		public int CounterB;
		public int CounterC;
		public byte FlagByteU;
		public byte FlagByteV;
		public byte FlagByteW;
	}
}
