/*
 * Groups one fixed-shape record for marshalling, in declaration order: a header, 55 packet slots,
 * 26 channels, timing, position, two wind layers, navigation status, four code bytes and ten
 * padding bytes.
 */
namespace AircraftSystems
{
    using System.Runtime.InteropServices;

    internal struct AircraftDataBlock
    {
        public SessionRecord Header;

        /// <summary>
        /// ByValArray stores these 55 elements inline in the record rather than as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public PacketHeader[] Slots;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public ChannelEntry[] Channels;

        public ProfileRecord Timing;

        public PositionBlock Position;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public WindLayer[] Winds;

        public ControlStatusBlock Navigation;

        public byte Code1;

        public byte Code2;

        public byte Code3;

        public byte Code4;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Padding;
    }
}
