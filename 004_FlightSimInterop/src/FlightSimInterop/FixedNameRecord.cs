/*
 * Packed record of a 64-character inline name buffer followed by a 32-bit id.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FixedNameRecord
    {
        /// <summary>
        /// The buffer holds the terminating null, so at most 63 characters survive marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Name;
        public uint Id;
    }
}
