/*
 * Three packed doubles: X, Y and Z, 24 bytes with no padding.
 */
using System.Runtime.InteropServices;

namespace Annotations
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct Vector3d
    {
        public double X;
        public double Y;
        public double Z;
    }
}
