/*
 * Defines fixed-layout structs for copying binary records between managed and unmanaged memory.
 * Inline arrays use ByValArray with SizeConst, so their byte counts are part of the layout. An
 * array whose length differs from SizeConst fails to marshal. Pack = 1 removes padding; structs
 * without it use default sequential alignment.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    /// <summary>
    /// Fifty-five SampleEntry items are laid out inline, followed by one Flags byte with no padding
    /// between them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SampleTable
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public SampleEntry[] Entries;
        public byte Flags;
    }

    /// <summary>
    /// Default alignment applies here. Four bytes plus the 8-byte Tag put Length at offset 12,
    /// already aligned. The three flag bytes end at 19, and the size rounds up to 20.
    /// </summary>
    internal struct ReportHeader
    {
        public byte Major;
        public byte Minor;
        public byte Patch;
        public byte Build;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Tag;
        public int Length;
        public byte Flags1;
        public byte Flags2;
        public byte Flags3;
    }

    /// <summary>
    /// Seven uints take 28 bytes, and Pack = 1 puts ElapsedTicks at offset 28 rather than 32. The
    /// total is 44 bytes instead of 48.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PerformanceCounters
    {
        public uint Counter0;
        public uint Counter1;
        public uint Counter2;
        public uint Counter3;
        public uint Counter4;
        public uint Counter5;
        public uint Counter6;
        public long ElapsedTicks;
        public long TotalTicks;
    }

    /// <summary>
    /// Inline arrays of 32 and 8 bytes give a 40-byte struct.
    /// </summary>
    internal struct KeyMaterial
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Key;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Iv;
    }

    /// <summary>
    /// Sixteen single bytes are followed by four 24-byte arrays, 16 + 96 = 112 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct KeySlotRecord
    {
        public byte Field00;
        public byte Field01;
        public byte Field02;
        public byte Field03;
        public byte Field04;
        public byte Field05;
        public byte Field06;
        public byte Field07;
        public byte Field08;
        public byte Field09;
        public byte Field10;
        public byte Field11;
        public byte Field12;
        public byte Field13;
        public byte Field14;
        public byte Field15;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Key0;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Key1;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Key2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
        public byte[] Key3;
    }

    /// <summary>
    /// The explicit size of 256 places Value at offset 128, with 128 bytes before it and 120 after.
    /// In an array of these, consecutive Values lie 256 bytes apart.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 256)]
    internal struct PaddedLong
    {
        [FieldOffset(128)]
        internal long Value;
    }

    /// <summary>
    /// With Pack = 1 the size is 4 + 8 + 3 = 15 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct RecordHeader
    {
        public uint Id;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Data;
        public byte Flag1;
        public byte Flag2;
        public byte Flag3;
    }
}
