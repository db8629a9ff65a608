/*
 * Lays out a fixed-size block for marshalling in declaration order: a header, inline arrays of 55
 * items, 26 records and 2 channels, nested status, settings and option structs, four single-byte
 * values and ten reserved bytes.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    /// <summary>
    /// With no StructLayout attribute, sequential layout with default packing applies, and each
    /// array must match its SizeConst length when marshalled.
    /// </summary>
    struct AircraftDataBlock
    {
        public RecordDefinition Header;

        /// FileEntry[55]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public FileEntry[] Items;

        /// FlightRecord[26]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public FlightRecord[] Records;

        /// PacketBuffer
        public PacketBuffer Status;

        /// ChannelRecord
        public ChannelRecord Settings;

        /// DeviceInfo[2]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public DeviceInfo[] Channels;

        /// PackedBuffer
        public PackedBuffer Options;

        /// unsigned char
        public byte Mode;

        /// unsigned char
        public byte Level;

        /// unsigned char
        public byte Group;

        /// unsigned char
        public byte Code;

        /// unsigned char[10]
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Reserved;
    }
}
