/*
 * Sequential struct with no Pack, so default alignment adds three padding bytes after ByteValue5
 * to put IntValue2 at offset 12. Its marshalled size is 28 bytes.
 */
namespace Aircraft_Systems
{
    internal struct DeviceInfoRecord
    {
        public byte ByteValue1;
        public byte ByteValue2;
        public byte ByteValue3;
        public byte ByteValue4;
        public int IntValue1;
        public byte ByteValue5;
        public int IntValue2;
        public int IntValue3;
        public byte ByteValue6;
        public byte ByteValue7;
        public byte ByteValue8;
        public byte ByteValue9;
        public byte ByteValue10;
        public byte ByteValue11;
        public byte ByteValue12;
    }
}
