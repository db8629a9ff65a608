using System;
namespace App.Diagnostics
{
    /// <summary>
    /// Default alignment puts Payload at offset 8 after the seven bytes, giving 12 bytes.
    /// </summary>
    internal struct PackedRecord
    {
        public byte Tag;
        public byte Version;
        public byte Category;
        public byte Subtype;
        public byte Layer;
        public byte Depth;
        public byte Alpha;
        public int Payload;
    }
}
