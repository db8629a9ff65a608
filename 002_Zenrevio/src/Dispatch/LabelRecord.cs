/*
 * Packed record pairing a RecordKey with text marshalled inline as a fixed-length string.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct LabelRecord
    {
        public RecordKey Key;

        /// <summary>
        /// SizeConst = 1 reserves a single character slot inline.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
        [FixedLength]
        public String Text;
    }
}
