/*
 * Packed pair of a 64-character inline label and a 32-bit index; the fixed buffer keeps the
 * record's size constant whatever the label length.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct NamedValue
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Label;

        public uint Index;
    }
}
