/*
 * A uint flag set with one member for each bit from 0x1 to 0x80000000, plus a zero member, Option6
 * combining bits 0x2 and 0x4, and four named composites.
 */
namespace AircraftSystems
{
    using System;

    [Flags]
    enum OptionFlags : uint
    {
        /// <summary>
        /// Zero, so HasFlag(Option0) is true for every value.
        /// </summary>
        Option0 = 0x0,
        Option1 = 0x1,
        Option2 = 0x2,
        Option4 = 0x4,
        Option6 = 0x6,
        Option8 = 0x8,
        Option16 = 0x10,
        Option32 = 0x20,
        Option64 = 0x40,
        Option128 = 0x80,
        Option256 = 0x100,
        Option512 = 0x200,
        Option1024 = 0x400,
        Option2048 = 0x800,
        Option4096 = 0x1000,
        Option8192 = 0x2000,
        Option16384 = 0x4000,
        Option32768 = 0x8000,
        Option65536 = 0x10000,
        Option131072 = 0x20000,
        Option262144 = 0x40000,
        Option524288 = 0x80000,
        Option1048576 = 0x100000,
        Option2097152 = 0x200000,
        Option4194304 = 0x400000,
        Option8388608 = 0x800000,
        Option16777216 = 0x1000000,
        Option33554432 = 0x2000000,
        Option67108864 = 0x4000000,
        Option134217728 = 0x8000000,
        Option268435456 = 0x10000000,
        Option536870912 = 0x20000000,
        Option1073741824 = 0x40000000,
        Option2147483648 = 0x80000000,
        /// <summary>
        /// Composite36352 is Option32768 | Option2048 | Option1024 | Option512, since 0x8000 +
        /// 0x800 + 0x400 + 0x200 = 0x8E00.
        /// </summary>
        Composite36352 = 0x8E00,
        Composite302182720 = 0x1202F140,
        Composite641728512 = 0x26400000,
        /// <summary>
        /// Equals Option33554432 | Option131072 | Option256 (0x02000000 + 0x20000 + 0x100).
        /// </summary>
        Composite33685760 = 0x02020100,
    }
}
