/*
 * Three packed uints, twelve bytes in all: signature, offset and size.
 */
using System.Runtime.InteropServices;
namespace App.Codec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct SignatureBlock
    {
        public uint
        Signature;
        public uint Offset;
        public uint
        Size;
    }
}
