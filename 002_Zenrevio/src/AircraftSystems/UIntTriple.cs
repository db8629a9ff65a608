/*
 * Three unsigned 32-bit values packed back to back, twelve bytes in total.
 */
namespace AircraftSystems {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct UIntTriple {
        public uint First;
        public uint Second;
        public uint Third;
    }
}
