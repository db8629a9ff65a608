/*
 * Packed native record for a simulated object: a size word, a GUID, four fixed 260-character text
 * fields, position as two doubles, and a flags word.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SimObjectInfo
    {
        public uint Size;

        public Guid ObjectId;

        /// <summary>
        /// With the default ANSI character set each text field takes 260 bytes, which makes the
        /// marshaled record 1,080 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string Title;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string AtcId;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string AtcModel;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string AtcType;

        public double Latitude;

        public double Longitude;

        public uint Flags;
    }
}
