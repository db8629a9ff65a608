using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DeviceStatus
    {
        [StructLayout(LayoutKind.Sequential, Size = 6)]
        [System.Runtime.CompilerServices.UnsafeValueType]
        public struct Part6
        {
            public short Value;
        }

        [StructLayout(LayoutKind.Sequential, Size = 64)]
        [System.Runtime.CompilerServices.UnsafeValueType]
        public struct Part64
        {
            public short Value;
        }

        [StructLayout(LayoutKind.Sequential, Size = 20)]
        [System.Runtime.CompilerServices.UnsafeValueType]
        public struct Part20
        {
            public ushort Value;
        }

        public byte TypeCode;

        public byte SubCode;

        public ushort Count;

        public ushort Offset;

        public Part6 Header;

        public Part64 Body;

        public Part20 Tail;

        public byte Flag0;

        public byte Flag1;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct RawHeader
    {
        public uint Word0;

        public uint Word1;

        public uint Word2;

        public uint Word3;

        public uint Word4;

        public uint Word5;

        public uint Word6;

        public long Stamp0;

        public long Stamp1;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct NavObsData
    {
        [SimVar("NAV OBS:1", "Degrees")]
        public int Obs1;

        [SimVar("NAV OBS:2", "Degrees")]
        public int Obs2;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PackedBuffer
    {
        public byte Byte0;

        public byte Byte1;

        public byte Byte2;

        public byte Byte3;

        public byte Byte4;

        public byte Byte5;

        public byte Byte6;

        public byte Byte7;

        public byte Byte8;

        public byte Byte9;

        public byte Byte10;

        public byte Byte11;

        public byte Byte12;

        public byte Byte13;

        public byte Byte14;

        public byte Byte15;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Block0;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Block1;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Block2;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Block3;
    }
}
