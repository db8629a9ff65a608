/*
 * Three bytes for a record's kind, index and value.
 */
namespace App.Codec
{
    struct RecordEntry
    {
        public byte
        Kind;
        public byte
        Index;
        public byte
        Value;
    }
}
