/*
 * Mirrors a packed native record of five timestamps, a header, twenty byte flags, three ints and
 * three trailer bytes, in exactly this field order.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct NativeRecord
    {
        public NativeTimestamp Slot1;
        public NativeTimestamp Slot2;
        public NativeTimestamp Slot3;
        public NativeTimestamp Slot4;
        public NativeTimestamp Slot5;
        public NativeHeader Header;
        public byte Flag1;
        public byte Flag2;
        public byte Flag3;
        public byte Flag4;
        public byte Flag5;
        public byte Flag6;
        public byte Flag7;
        public byte Flag8;
        public byte Flag9;
        public byte Flag10;
        public byte Flag11;
        public byte Flag12;
        public byte Flag13;
        public byte Flag14;
        public byte Flag15;
        public byte Flag16;
        public byte Flag17;
        public byte Flag18;
        public byte Flag19;
        public byte Flag20;
        /// <summary>
        /// With Pack = 1 the ints follow Flag20 directly with no alignment padding, so reordering
        /// or inserting any field shifts every later offset.
        /// </summary>
        public int Value1;
        public int Value2;
        public int Value3;
        /// <summary>
        /// No tail padding is added either, so the struct ends right after Trailer3.
        /// </summary>
        public byte Trailer1;
        public byte Trailer2;
        public byte Trailer3;
    }
}
