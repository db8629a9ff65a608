/*
 * Fixed-layout record for native interop. With Pack=1 the fields sit back to back in declared
 * order, and each string is copied into a fixed-size ANSI buffer.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    internal struct AircraftInfo
    {
        /// <summary>
        /// Title, AtcModel and Description take 16, 16 and 64 bytes, 96 in all. ByValTStr keeps one
        /// byte for the terminator, so Title holds at most 15 characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x10)]
        public string Title;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x10)]
        public string AtcModel;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x40)]
        public string Description;
        public NavigationAidKind Orientation;
        public GeoPosition Position;
        public int Seats;
        public int Engines;
        public uint RegistrationId;
        /// <summary>
        /// The Callsign buffer is 10 bytes, so at most 9 characters survive marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=10)]
        public string Callsign;
    }
}
