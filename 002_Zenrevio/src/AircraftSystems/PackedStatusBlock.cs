/*
 * A packed fixed-layout record: five time records, a short header, twenty single bytes, three ints
 * and three flag bytes, in that order with no padding, so reordering any field changes the binary
 * layout.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PackedStatusBlock
	{
		public SystemTimeRecord Created;

		public SystemTimeRecord Modified;

		public SystemTimeRecord Accessed;

		public SystemTimeRecord Changed;

		public SystemTimeRecord Recorded;

		public ShortHeader Timestamp;

		public byte Byte01;

		public byte Byte02;

		public byte Byte03;

		public byte Byte04;

		public byte Byte05;

		public byte Byte06;

		public byte Byte07;

		public byte Byte08;

		public byte Byte09;

		public byte Byte10;

		public byte Byte11;

		public byte Byte12;

		public byte Byte13;

		public byte Byte14;

		public byte Byte15;

		public byte Byte16;

		public byte Byte17;

		public byte Byte18;

		public byte Byte19;

		public byte Byte20;

		/// <summary>
		/// The ints follow the bytes directly, and Pack = 1 leaves them unaligned.
		/// </summary>
		public int IntValue1;

		public int IntValue2;

		public int IntValue3;

		public byte Flag21;

		public byte Flag22;

		public byte Flag23;
	}
}
