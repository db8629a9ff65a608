/*
 * Bit masks for 32 switches and 32 LEDs, where switch n and LED n share the mask 2^(n-1), so one
 * 32-bit word layout fits both kinds. Masks are combined with bitwise OR and tested with AND, even
 * though the enum carries no Flags attribute.
 */
namespace Aircraft_Systems
{
    /// <summary>
    /// The uint base is required because bit 31 (2147483648) is above int.MaxValue, and that member
    /// would not compile with an int base.
    /// </summary>
    enum GfmcProPinFlags : uint
    {
        /// <summary>
        /// For example, switches 1 and 3 together give 1 | 4 = 5, and (value &amp; GFMCPPRO_SW_3)
        /// != 0 picks out switch 3 alone.
        /// </summary>
        GFMCPPRO_SW_1 = 1,
        GFMCPPRO_LED_1 = 1,
        GFMCPPRO_SW_2 = 2,
        GFMCPPRO_LED_2 = 2,
        GFMCPPRO_SW_3 = 4,
        GFMCPPRO_LED_3 = 4,
        GFMCPPRO_SW_4 = 8,
        GFMCPPRO_LED_4 = 8,
        GFMCPPRO_SW_5 = 16,
        GFMCPPRO_LED_5 = 16,
        GFMCPPRO_SW_6 = 32,
        GFMCPPRO_LED_6 = 32,
        GFMCPPRO_SW_7 = 64,
        GFMCPPRO_LED_7 = 64,
        GFMCPPRO_SW_8 = 128,
        GFMCPPRO_LED_8 = 128,
        GFMCPPRO_SW_9 = 256,
        GFMCPPRO_LED_9 = 256,
        GFMCPPRO_SW_10 = 512,
        GFMCPPRO_LED_10 = 512,
        GFMCPPRO_SW_11 = 1024,
        GFMCPPRO_LED_11 = 1024,
        GFMCPPRO_SW_12 = 2048,
        GFMCPPRO_LED_12 = 2048,
        GFMCPPRO_SW_13 = 4096,
        GFMCPPRO_LED_13 = 4096,
        GFMCPPRO_SW_14 = 8192,
        GFMCPPRO_LED_14 = 8192,
        GFMCPPRO_SW_15 = 16384,
        GFMCPPRO_LED_15 = 16384,
        GFMCPPRO_SW_16 = 32768,
        GFMCPPRO_LED_16 = 32768,
        GFMCPPRO_SW_17 = 65536,
        GFMCPPRO_LED_17 = 65536,
        GFMCPPRO_SW_18 = 131072,
        GFMCPPRO_LED_18 = 131072,
        GFMCPPRO_SW_19 = 262144,
        GFMCPPRO_LED_19 = 262144,
        GFMCPPRO_SW_20 = 524288,
        GFMCPPRO_LED_20 = 524288,
        GFMCPPRO_SW_21 = 1048576,
        GFMCPPRO_LED_21 = 1048576,
        GFMCPPRO_SW_22 = 2097152,
        GFMCPPRO_LED_22 = 2097152,
        GFMCPPRO_SW_23 = 4194304,
        GFMCPPRO_LED_23 = 4194304,
        GFMCPPRO_SW_24 = 8388608,
        GFMCPPRO_LED_24 = 8388608,
        GFMCPPRO_SW_25 = 16777216,
        GFMCPPRO_LED_25 = 16777216,
        GFMCPPRO_SW_26 = 33554432,
        GFMCPPRO_LED_26 = 33554432,
        GFMCPPRO_SW_27 = 67108864,
        GFMCPPRO_LED_27 = 67108864,
        GFMCPPRO_SW_28 = 134217728,
        GFMCPPRO_LED_28 = 134217728,
        GFMCPPRO_SW_29 = 268435456,
        GFMCPPRO_LED_29 = 268435456,
        GFMCPPRO_SW_30 = 536870912,
        GFMCPPRO_LED_30 = 536870912,
        GFMCPPRO_SW_31 = 1073741824,
        GFMCPPRO_LED_31 = 1073741824,
        /// <summary>
        /// This is the top bit, 2^31, which the backlight member below reuses.
        /// </summary>
        GFMCPPRO_SW_32 = 2147483648,
        GFMCPPRO_LED_32 = 2147483648,
        /// <summary>
        /// It has the same value as SW_32 and LED_32, so the backlight bit cannot be told apart
        /// from switch or LED 32, and ToString on that value may return any of the three names.
        /// </summary>
        GFMCPPRO_BACKLIGHT = 2147483648,
    }
}
