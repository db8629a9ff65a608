/*
 * Three doubles packed back to back: 24 bytes with no padding, for marshaling.
 */
using System.Runtime.InteropServices;
namespace App.Sequences
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DoubleTriple
    {
        public double Value1;
        public double Value2;
        public double Value3;
    }
}
