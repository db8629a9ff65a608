/*
 * Three doubles with one-byte packing, giving a fixed 24-byte layout in X, Y, Z order for
 * marshalling.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PackedVector3d
    {
        // ================ Fields ================ //

        public double X; // X
        public double Y; // Y
        public double Z; // Z

        // ================ Fields ================ //
    }
}
