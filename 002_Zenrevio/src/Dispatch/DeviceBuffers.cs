/*
 * Holds a device record for interop marshaling, laid out in declaration order. It has three
 * single-byte fields, an 8-byte code, a 16-byte identifier and seven 128-byte buffers.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    internal struct DeviceBuffers
    {
        public byte Mode;
        public byte Status;
        public byte Level;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Code;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Identifier;
        /// <summary>
        /// Payload and Buffer1 through Buffer6 take 128 bytes each, so these seven arrays alone
        /// fill 896 bytes of the marshaled record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Payload;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Buffer1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Buffer2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Buffer3;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Buffer4;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Buffer5;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] Buffer6;
    }
}
