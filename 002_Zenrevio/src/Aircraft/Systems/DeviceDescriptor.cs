/*
 * Three 16-bit values and one flag byte packed without padding, so the struct marshals to seven
 * bytes (3×2 + 1).
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DeviceDescriptor
    {
        public ushort Value1;
        public ushort Value2;
        public ushort Value3;
        public byte Flags;
    }
}
