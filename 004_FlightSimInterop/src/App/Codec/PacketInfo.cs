/*
 * Three floats packed back to back, twelve bytes, named X, Y and Z.
 */
using System.Runtime.InteropServices;
namespace App.Codec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PacketInfo
    {
        public float
        X;
        public float
        Y;
        public float
        Z;
    }
}
