/*
 * Declares fixed-layout records for moving data between managed code and native memory or raw byte
 * streams: panel and status snapshots, packet buffers and headers, message buffers, and a group of
 * protocol constants. The StructLayout and MarshalAs attributes fix the size and order of each
 * field, so Marshal can copy these structs without extra framing.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
    /// <summary>
    /// Pack = 1 removes alignment padding, so the three ints follow the twenty switch bytes
    /// directly.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ControlPanelState
    {
        public ValveState Valve1;
        public ValveState Valve2;
        public ValveState Valve3;
        public ValveState Valve4;
        public ValveState Valve5;
        public SelectorPosition Selector;
        public byte Switch1;
        public byte Switch2;
        public byte Switch3;
        public byte Switch4;
        public byte Switch5;
        public byte Switch6;
        public byte Switch7;
        public byte Switch8;
        public byte Switch9;
        public byte Switch10;
        public byte Switch11;
        public byte Switch12;
        public byte Switch13;
        public byte Switch14;
        public byte Switch15;
        public byte Switch16;
        public byte Switch17;
        public byte Switch18;
        public byte Switch19;
        public byte Switch20;
        public int Counter1;
        public int Counter2;
        public int Counter3;
        public byte Flag1;
        public byte Flag2;
        public byte Flag3;
    }

    /// <summary>
    /// Every field is byte-sized, so the marshaled size is 100 + 10 + 4 + 1 + 1 = 116 bytes, with
    /// Payload first. Each array must have its SizeConst length when it is copied to native memory.
    /// </summary>
    internal struct PacketBuffer
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public byte[] Payload;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Footer;
        public byte Flag1;
        public byte Flag2;
    }

    /// <summary>
    /// The constants use three widths: Code1 to Code4 are uint, Code5 to Code10 are int, and Code11
    /// to Code13 are ushort. Compare each one against a value of the same type.
    /// </summary>
    internal static class ProtocolConstants
    {
        public const uint Code1 = 808471376u;
        public const uint Code2 = 101075792u;
        public const uint Code3 = 117853008u;
        public const uint Code4 = 101010256u;
        public const int Code5 = 67324752;
        public const int Code6 = 134695760;
        public const int Code7 = 134695760;
        public const int Code8 = 33639248;
        public const int Code9 = 192;
        public const int Code10 = 128;
        public const ushort Code11 = 26126;
        public const ushort Code12 = 26127;
        public const ushort Code13 = 26128;
    }

    internal struct Size2i
    {
        public int Width;
        public int Height;
    }

    /// <summary>
    /// There is no Pack setting here. The seven flags and the 13-byte Payload fill offsets 0 to 19,
    /// so Counter1 lands aligned at offset 20 and Counter2 at 24, for a total of 28 bytes.
    /// </summary>
    internal struct StatusBlock
    {
        [MarshalAs(UnmanagedType.U1)]
        public byte Flag1;
        [MarshalAs(UnmanagedType.U1)]
        public byte Flag2;
        [MarshalAs(UnmanagedType.U1)]
        public byte Flag3;
        [MarshalAs(UnmanagedType.U1)]
        public byte Flag4;
        [MarshalAs(UnmanagedType.U1)]
        public byte Flag5;
        [MarshalAs(UnmanagedType.U1)]
        public byte Flag6;
        [MarshalAs(UnmanagedType.U1)]
        public byte Flag7;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
        public byte[] Payload;
        [MarshalAs(UnmanagedType.I4)]
        public int Counter1;
        [MarshalAs(UnmanagedType.I4)]
        public int Counter2;
    }

    /// <summary>
    /// The packed header is 8 bytes, with Version at offset 0, Flags at 1, Length at 2, Sequence at
    /// 4, Checksum at 6 and Reserved at 7.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PacketHeader
    {
        public byte Version;
        public byte Flags;
        public ushort Length;
        public ushort Sequence;
        public byte Checksum;
        public byte Reserved;
    }

    internal struct LabeledValue
    {
        public string Key;
        public string Value;
        public string Description;
    }

    /// <summary>
    /// The marshaled size is 4 + 4 + 1024 = 1032 bytes. Data always occupies 1024 bytes, whatever
    /// Length holds.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct MessageBuffer
    {
        public uint Length;
        public uint Offset;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] Data;
    }
}
