/*
 * Lays out an airport entry byte for byte, with no padding because of Pack = 1, for exchange with
 * native memory. The entry holds a size, an identifier, four fixed-length text fields, coordinates
 * and an altitude.
 */
using System;
using System.Runtime.InteropServices;

namespace Annotations {
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct AirportRecord {
        public uint Size;
        public Guid Identifier;
        /// <summary>
        /// Each string is stored inline as a fixed 260-character buffer, and longer text is cut to
        /// fit with a terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Region;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Country;
        public double Latitude;
        public double Longitude;
        public uint Altitude;
    }
}
