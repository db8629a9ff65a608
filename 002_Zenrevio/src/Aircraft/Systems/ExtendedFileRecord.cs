/*
 * Byte-packed interop record: a VersionTriple, eight uints (32 bytes), two FixedBufferRecord
 * times, three ushorts (6 bytes) and two inline 256-byte arrays. Pack = 1 removes padding, so each
 * offset is the plain sum of the sizes of the fields before it.
 */
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ExtendedFileRecord
    {
        public VersionTriple Version;

        public uint UIntValue1;
        public uint UIntValue2;
        public uint UIntValue3;
        public uint UIntValue4;
        public uint UIntValue5;
        public uint UIntValue6;
        public uint UIntValue7;
        public uint UIntValue8;
        public FixedBufferRecord CreatedTime;
        public FixedBufferRecord ModifiedTime;

        public ushort ShortValue1;
        public ushort ShortValue2;
        public ushort ShortValue3;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] FirstData;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] SecondData;
    }
}
