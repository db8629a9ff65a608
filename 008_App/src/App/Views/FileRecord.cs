/*
 * Fixed-layout record of a file's index, GUID, four names, coordinates and flags, laid out in
 * sequence with one-byte packing so it marshals to unmanaged memory with no padding.
 */
namespace App.Views {
    using System;
    using System.Numerics;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=1)]
    internal struct FileRecord {
        
        public uint Index;
        
        public System.Guid Uuid;

        /// <summary>
        /// This string and the three below each take a fixed inline buffer of 260 characters, and
        /// longer text is cut to fit when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
        public string FileName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
        public string FullPath;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
        public string ShortName;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=260)]
        public string Description;
        
        public double Latitude;
        
        public double Longitude;
        
        public uint Flags;
    }
}
