/*
 * Names each single bit of a 32-bit unsigned flag set as Option plus its value, along with a zero
 * member and several multi-bit composites.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum FeatureFlags : uint
    {
        /// <summary>
        /// Being zero, Option0 is contained in every value, so HasFlag(Option0) is always true.
        /// </summary>
        Option0 = 0u,
        Option1 = 1u,
        Option2 = 2u,
        Option4 = 4u,
        /// <summary>
        /// Option6 is Option2 | Option4, not a bit of its own.
        /// </summary>
        Option6 = 6u,
        Option8 = 8u,
        Option16 = 16u,
        Option32 = 32u,
        Option64 = 64u,
        Option128 = 128u,
        Option256 = 256u,
        Option512 = 512u,
        Option1024 = 1024u,
        Option2048 = 2048u,
        Option4096 = 4096u,
        Option8192 = 8192u,
        Option16384 = 16384u,
        Option32768 = 32768u,
        Option65536 = 65536u,
        Option131072 = 131072u,
        Option262144 = 262144u,
        Option524288 = 524288u,
        Option1048576 = 1048576u,
        Option2097152 = 2097152u,
        Option4194304 = 4194304u,
        Option8388608 = 8388608u,
        Option16777216 = 16777216u,
        Option33554432 = 33554432u,
        Option67108864 = 67108864u,
        Option134217728 = 134217728u,
        Option268435456 = 268435456u,
        Option536870912 = 536870912u,
        Option1073741824 = 1073741824u,
        Option2147483648 = 2147483648u,
        /// <summary>
        /// 36352 equals Option512 | Option1024 | Option2048 | Option32768.
        /// </summary>
        Option36352 = 36352u,
        Option302182720 = 302182720u,
        Option641728512 = 641728512u,
        /// <summary>
        /// 33685760 equals Option33554432 | Option131072 | Option256.
        /// </summary>
        Option33685760 = 33685760u,
    }
}
