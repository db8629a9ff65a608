/*
 * Header bytes and ints in declaration order; with no Pack setting, default marshaling pads each
 * int to a four-byte boundary after the bytes before it.
 */
namespace AircraftSystems
{
    internal struct PacketHeader
    {
        public byte Flag01;

        public byte Flag02;

        public byte Flag03;

        public byte Flag04;

        public int Offset01;

        public byte Flag05;

        public int Offset02;

        public int Offset03;

        public byte Flag06;

        public byte Flag07;

        public byte Flag08;

        public byte Flag09;

        public byte Flag10;

        public byte Flag11;

        public byte Flag12;
    }
}
