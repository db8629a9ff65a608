/*
 * A packed table of exactly 55 inline slots followed by a single checksum byte.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct SlotTable
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)]
        public _fUDe2webYCOMJDbyHYVj5X4TfA3[] Slots;

        public byte Checksum;
    }
}
