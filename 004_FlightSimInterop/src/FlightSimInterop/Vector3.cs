/*
 * Three packed floats taking 12 bytes: X at offset 0, Y at 4, Z at 8.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Vector3
    {
        public float X;
        public float Y;
        public float Z;
    }
}
