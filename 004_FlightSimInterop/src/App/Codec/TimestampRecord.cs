/*
 * Seven bytes followed by an int; default sequential layout aligns Offset to byte 8, which gives a
 * 12-byte marshalled size.
 */
namespace App.Codec
{
    internal struct TimestampRecord
    {
        public byte Byte0;
        public byte Byte1;
        public byte Byte2;
        public byte Byte3;
        public byte Byte4;
        public byte Byte5;
        public byte Byte6;
        public int Offset;
    }
}
