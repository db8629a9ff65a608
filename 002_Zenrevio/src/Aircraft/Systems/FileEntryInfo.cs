/*
 * Byte-packed record of a uint, a Guid, four fixed 260-character strings, two doubles and a uint.
 * With the default Ansi character set it marshals to 4+16+4×260+8+8+4 = 1080 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FileEntryInfo
    {
        public uint HeaderValue;
        public Guid EntryId;

        /// <summary>
        /// Longer strings are truncated on marshalling so they fit the 260-slot field together with
        /// its terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (260))]
        public string FullPath;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (260))]
        public string ShortPath;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (260))]
        public string ThirdPath;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (260))]
        public string FourthPath;

        public double FirstValue;
        public double SecondValue;
        public uint TrailingValue;
    }
}
