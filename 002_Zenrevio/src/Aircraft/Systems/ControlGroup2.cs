/*
 * Four bytes packed with no padding, so the struct marshals to exactly four bytes in declaration
 * order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ControlGroup2
    {
        public byte Value1;
        public byte Value2;
        public byte Value3;
        public byte Value4;
    }
}
