/*
 * Three doubles packed in X, Y, Z order, 24 bytes when marshalled.
 */
namespace FlightSimBridge
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Vector3D
    {
        public double X;
        public double Y;
        public double Z;
    }
}
