/*
 * Packed 26-byte record: four 32-bit counts at offsets 0 to 15, three 16-bit values at offsets 16,
 * 18 and 20, then four single bytes at offsets 22 to 25.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    internal struct TimeRecord
    {
        public uint Seconds;
        public uint Minutes;
        public uint Hours;
        public uint Ticks;
        public ushort Year;
        public ushort Month;
        public ushort Day;
        public byte Weekday;
        public byte DayOfYear;
        public byte Reserved;
        public byte Kind;
    }
}
