/*
 * Value types that mirror fixed native memory layouts for interop marshalling of device
 * configuration, firmware, state and memory blocks. Arrays marked ByValArray are laid out inline
 * with exactly SizeConst elements. DeviceStateBlock nests several of the other structs, so a
 * change to any field's type or element count shifts every following offset.
 */
using System.Runtime.InteropServices;

namespace App.Codec
{
    internal struct DeviceConfigBlock
    {
        public int Major;
        public int Minor;
        /// <summary>
        /// Offsets and Flags must be allocated with 6 elements before marshalling; a shorter array
        /// makes Marshal.StructureToPtr throw.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] Offsets;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Flags;
    }

    internal struct FirmwareInfo
    {
        /// <summary>
        /// The string fields carry no ByValTStr attribute, so they are not marshalled as inline
        /// character arrays.
        /// </summary>
        public string Model;
        public string Description;
        public byte MajorVersion;
        public byte MinorVersion;
        public int BuildNumber;
    }

    internal struct SlotTable
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 27)]
        public PortEntry[] Ports;
    }

    internal struct DeviceStateBlock
    {
        public ConnectionParams Header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public ChannelEntry[] Channels;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public TimestampRecord[] Sensors;
        public ConfigurationBlock Version;
        public DeviceConfigBlock Checksum;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public PacketHeader[] Entries;
        public DeviceTimestamp Timestamp;
        public byte Flags;
        public byte Mode;
        public byte Status;
        public byte Reserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Tail;
    }

    internal struct PacketHeader
    {
        public byte Kind;
        public byte Length;
        public byte Sequence;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Payload;
    }

    /// <summary>
    /// Pack = 1 removes alignment padding, so each field starts right after the previous one and
    /// the size is the sum of the field sizes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DeviceMemoryBlock
    {
        public SignatureBlock Signature;
        public uint HeaderSize;
        public uint Size;
        public uint Alignment;
        public uint Attributes;
        public uint Created;
        public uint Modified;
        public uint Accessed;
        public uint Crc;
        public TimeStamp CreatedAt;
        public TimeStamp ModifiedAt;
        public ushort MajorFormat;
        public ushort MinorFormat;
        public ushort BuildFormat;
        /// <summary>
        /// Data and Extra add 256 bytes each, 512 inline bytes in total.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Data;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Extra;
    }
}
