/*
 * Fixed-order record for native interop: an eight-byte name, four single bytes, then two shorts.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169
    /// <summary>
    /// Name marshals inline as exactly eight bytes rather than as a pointer.
    /// </summary>
    internal struct IdentifierRecord
    {
        // Note, must be in order

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Name;

        public byte Alpha;

        public byte Beta;

        public byte Gamma;

        public byte Delta;

        public short Epsilon;
        public short Zeta;
    }
#pragma warning restore 169

#pragma warning restore 649
}
