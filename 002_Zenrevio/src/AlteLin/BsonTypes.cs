/*
 * Defines the BSON element type tags and binary subtypes, then two layout-controlled structs and
 * one default-layout struct. In ElementValue every field starts at offset zero, so one value slot
 * can be read back as any of several numeric or composite shapes. The sbyte base lets the BSON
 * MinKey tag byte 0xFF map to -1, and MaxKey sits at 127, the largest sbyte.
 */
using System;
using System.Runtime.InteropServices;

namespace AlteLin
{
    internal enum BsonType2 : sbyte
    {
        Number = 1,
        String = 2,
        Object = 3,
        Array = 4,
        Binary = 5,
        Undefined = 6,
        Oid = 7,
        Boolean = 8,
        Date = 9,
        Null = 10,
        Regex = 11,
        Reference = 12,
        Code = 13,
        Symbol = 14,
        CodeWScope = 15,
        Integer = 16,
        TimeStamp = 17,
        Long = 18,
        MinKey = -1,
        MaxKey = 127
    }

    internal enum BsonSubtype : byte
    {
        Binary = 0,
        Function = 1,
        [Obsolete("This type has been deprecated in the BSON specification. Use Binary instead.")]
        BinaryOld = 2,
        [Obsolete("This type has been deprecated in the BSON specification. Use Uuid instead.")]
        UuidOld = 3,
        Uuid = 4,
        Md5 = 5,
        UserDefined = 128
    }

    /// <summary>
    /// All fields overlap at offset 0, so writing one field and reading another reinterprets the
    /// same bytes. The struct is at least as large as its largest field. AsSigned and AsInt are the
    /// same type at the same offset, so they are always equal.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 8)]
    internal struct ElementValue
    {
        [FieldOffset(0)]
        public uint AsUnsigned;
        [FieldOffset(0)]
        public int AsSigned;
        [FieldOffset(0)]
        public int AsInt;
        [FieldOffset(0)]
        public float AsFloat;
        [FieldOffset(0)]
        public double AsDouble;
        [FieldOffset(0)]
        public IdentifierPair AsObjectId;
        [FieldOffset(0)]
        public BinaryValue AsBinary;
        [FieldOffset(0)]
        public IndexedPair AsDate;
        [FieldOffset(0)]
        public RegexValue AsRegex;
        [FieldOffset(0)]
        public ParsedRecord AsRecord;
    }

    /// <summary>
    /// Pack = 1 places fields in declared order with no padding between them, so reordering or
    /// retyping any field shifts every later offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ParsedRecord
    {
        public IdentityBlock Header;
        public uint Size;
        public uint Sequence;
        public int Code;
        public ChannelBlock Payload;
        public PayloadBlock Metadata;
        public uint Checksum;
        public TimingBlock Trailer;
        public FlagBlock Flags;
        public SurfaceType Extra;
    }

    /// <summary>
    /// With default sequential marshaling, the seven bytes are followed by one padding byte, so
    /// Length lands at offset 8 and the struct is 12 bytes.
    /// </summary>
    internal struct ChannelHeader
    {
        public byte Version;
        public byte Mode;
        public byte Channel;
        public byte Pin;
        public byte Status;
        public byte Reserved;
        public byte Reserved2;
        public int Length;
    }
}
