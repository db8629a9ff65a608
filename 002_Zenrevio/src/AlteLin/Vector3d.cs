/*
 * Packed vector of three doubles, X, Y and Z, laid out in sequence as 24 bytes.
 */
using System.Runtime.InteropServices;

namespace AlteLin
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct Vector3d
    {
        public double X;
        public double Y;
        public double Z;
    }
}
