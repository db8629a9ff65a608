/*
 * Three unsigned ints packed back to back: 12 bytes with no padding, for marshaling.
 */
using System.Runtime.InteropServices;
namespace App.Sequences
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct UIntTriple
    {
        public uint Value1;
        public uint Value2;
        public uint Value3;
    }
}
