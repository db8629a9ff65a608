/*
 * Packed ANSI facility record of 1080 bytes: 4 (Id) + 16 (Guid) + four 260-byte strings + two
 * 8-byte doubles + 4 (Elevation).
 */
using System;
using System.Runtime.InteropServices;

namespace Annotations
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    internal struct FacilityRecord
    {
        public uint Id;
        public Guid Uuid;
        /// <summary>
        /// ByValTStr stores the text inline in 260 bytes; a longer string is cut to 259 characters
        /// plus a terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Region;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string City;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Ident;
        public double Latitude;
        public double Longitude;
        public uint Elevation;
    }
}
