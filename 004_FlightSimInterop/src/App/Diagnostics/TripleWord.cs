using System.Runtime.InteropServices;
namespace App.Diagnostics {
    /// <summary>
    /// Pack = 1 gives a fixed 12-byte layout: three unsigned 32-bit fields in this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct TripleWord {
        /// DWORD->unsigned int
        public uint Seconds;
        /// DWORD->unsigned int
        public uint Nanoseconds;
        /// DWORD->unsigned int
        public uint Checksum;
    }
}
