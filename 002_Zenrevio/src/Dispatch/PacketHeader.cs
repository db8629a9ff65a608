/*
 * Sequential struct of three header bytes followed by Data, which ByValArray marshals inline as
 * eight bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
    internal struct PacketHeader
    {
        public byte Type;

        public byte Channel;

        public byte Status;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data;
    }
}
