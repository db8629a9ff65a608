/*
 * Two 32-bit integers in sequence, 8 bytes in all, for native interop.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
