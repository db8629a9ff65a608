/*
 * Plain data structs; two of them carry InteropServices attributes that fix their unmanaged
 * layout.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    internal struct DataEntry
    {
        public string Title;
        public string Description;
        public byte Flags;
        public byte Category;
        public int Index;
    }

    internal struct FrameDescriptor
    {
        public byte Channel;
        public byte Format;
        public ushort Width;
        public ushort Height;
        public byte Depth;
        public byte Status;
    }

    /// <summary>
    /// Pack = 1 removes padding between Header and Tag. ByValTStr stores Tag inline as a fixed
    /// buffer of SizeConst = 1 character.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct NamedStringBlock
    {
        public BlockHeader Header;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
        [VariableString]
        public string Tag;
    }

    /// <summary>
    /// With the default sequential layout, the marshalled size is 262 bytes. Payload takes bytes
    /// 0–249, Signature 250–253, Version 254, Length 256 and Kind 258, then one padding byte, then
    /// Checksum at 260.
    /// </summary>
    internal struct DeviceReport
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 250)]
        public byte[] Payload;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Signature;
        public ushort Version;
        public ushort Length;
        public byte Kind;
        public ushort Checksum;
    }
}
