/*
 * Fixed-size interop record holding an index, a GUID, four inline path buffers, two doubles and
 * flags, packed in field order without padding.
 */
using System;
using System.Runtime.InteropServices;
namespace App.Sequences
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FileRecord
    {
        public uint Index;
        public Guid Identifier;
        /// <summary>
        /// Each path is an inline buffer of 260 characters, so longer text is cut to fit along with
        /// its terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst =  260)]
        public string Path1;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst =  260)]
        public string Path2;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst =  260)]
        public string Path3;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst =  260)]
        public string Path4;
        public double Value1;
        public double Value2;
        public uint Flags;
    }
}
