/*
 * Packed record pairing an int index with a payload, with no padding between them.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct IndexedPayload
    {
        public int Index;

        public _IbjQ9VVLAcxmLtMaT0BtUits0xm Payload;
    }
}
