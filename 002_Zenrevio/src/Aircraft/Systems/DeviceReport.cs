/*
 * A device report with an inline eight-byte payload; Pack = 0 keeps default alignment, so Value1
 * starts at offset 12, Byte5 sits at 24, and the marshalled size rounds up to 28.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 0)]
    internal struct DeviceReport
    {
        public byte Byte1;
        public byte Byte2;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Payload;
        public byte Byte3;
        public byte Byte4;
        public int Value1;
        public int Value2;
        public int Value3;
        public byte Byte5;
    }
}
