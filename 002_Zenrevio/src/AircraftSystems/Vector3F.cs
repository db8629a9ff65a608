/*
 * Three packed floats X, Y and Z, twelve bytes with no padding.
 */
namespace AircraftSystems {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct Vector3F {
        public float X;
        public float Y;
        public float Z;
    }
}
