/*
 * Packed native record of two 32-bit dimensions followed by 1024 inline bytes, which is 4 + 4 +
 * 1024 = 1032 bytes when marshaled.
 */
using System;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct FixedBufferRecord
    {
        public UInt32 Width;
        public UInt32 Height;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] Data;
    }    
}
