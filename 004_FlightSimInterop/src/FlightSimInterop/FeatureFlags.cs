/*
 * Unsigned 32-bit flag set that names every single bit, Bit0 through Bit31, plus a few
 * combinations; Empty is zero.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    public enum FeatureFlags : uint
    {
        Empty = 0u,
        Bit0 = 1u,
        Bit1 = 2u,
        Bit2 = 4u,
        /// <summary>
        /// Bits1And2 is Bit1|Bit2, that is 2+4=6.
        /// </summary>
        Bits1And2 = 6u,
        Bit3 = 8u,
        Bit4 = 0x10u,
        Bit5 = 0x20u,
        Bit6 = 0x40u,
        Bit7 = 0x80u,
        Bit8 = 0x100u,
        Bit9 = 0x200u,
        Bit10 = 0x400u,
        Bit11 = 0x800u,
        Bit12 = 0x1000u,
        Bit13 = 0x2000u,
        Bit14 = 0x4000u,
        Bit15 = 0x8000u,
        Bit16 = 0x10000u,
        Bit17 = 0x20000u,
        Bit18 = 0x40000u,
        Bit19 = 0x80000u,
        Bit20 = 0x100000u,
        Bit21 = 0x200000u,
        Bit22 = 0x400000u,
        Bit23 = 0x800000u,
        Bit24 = 0x1000000u,
        Bit25 = 0x2000000u,
        Bit26 = 0x4000000u,
        Bit27 = 0x8000000u,
        Bit28 = 0x10000000u,
        Bit29 = 0x20000000u,
        Bit30 = 0x40000000u,
        Bit31 = 0x80000000u,
        /// <summary>
        /// Each Mask name carries its own decimal value; for example, 0x8E00 is 36352, made of
        /// Bit9, Bit10, Bit11 and Bit15.
        /// </summary>
        Mask36352 = 0x8e00u,
        Mask302182720 = 0x1202F140u,
        Mask641728512 = 0x26400000u,
        Mask33685760 = 0x2020100u
    }
}
