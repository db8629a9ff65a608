/*
 * Flags set of seven single bits, Bit0 to Bit6; AllBits ORs them all into 0x7F, which is 127.
 */
using System;

namespace Aircraft_Systems
{
    [Flags]
    enum HashedFlagSet
    {
        None = 0x0,
        Bit0 = 0x1,
        Bit1 = 0x2,
        Bit2 = 0x4,
        Bit3 = 0x8,
        Bit4 = 0x10,
        Bit5 = 0x20,
        Bit6 = 0x40,
        AllBits =
        Bit0 |
        Bit1 |
        Bit2 |
        Bit3 |
        Bit4 |
        Bit5 |
        Bit6,
    }
}
