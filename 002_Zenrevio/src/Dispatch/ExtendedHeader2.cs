/*
 * Default sequential struct; without Pack, the marshaller pads each int to 4-byte alignment, so
 * Int1 does not directly follow Byte4.
 */
namespace Dispatch
{
    internal struct ExtendedHeader2
    {
        public byte Byte0;
        public byte Byte1;
        public byte Byte2;
        public byte Byte3;
        public int Int0;
        public byte Byte4;
        public int Int1;
        public int Int2;
        public byte Byte5;
        public byte Byte6;
        public byte Byte7;
        public byte Byte8;
        public byte Byte9;
        public byte Byte10;
        public byte Byte11;
    }
}
