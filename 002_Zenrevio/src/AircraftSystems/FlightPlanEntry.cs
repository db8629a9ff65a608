/*
 * Byte-packed flight-plan record marshaled with fixed-width inline strings, a navaid kind, a
 * position, and numeric altitude, distance, frequency and code fields.
 */
namespace AircraftSystems
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct FlightPlanEntry
    {
        /// <summary>
        /// Widths here and below count ANSI characters under the default charset; the text is
        /// stored inline in the record rather than behind a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x10)]
        public string Identifier;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x10)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x40)]
        public string Description;
        /// <summary>
        /// Pack=1 places Kind directly after the 16 + 16 + 64 = 96 bytes of strings, with no
        /// alignment padding.
        /// </summary>
        public NavaidType2 Kind;
        public PositionVector Fix;
        public int Altitude;
        public int Distance;
        public uint Frequency;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=10)]
        public string Code;
    }
}
