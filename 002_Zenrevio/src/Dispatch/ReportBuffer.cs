/*
 * Packed 57-byte report: 55 inline payload bytes, followed by a status byte and a checksum byte.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    struct ReportBuffer
    {
    	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public Byte[] Payload;
        public Byte Status;
        public Byte Checksum;
    }
}
