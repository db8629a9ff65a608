/*
 * Gives each of sixteen switches its own bit, SW_n being 1 shifted left by n−1, so one state word
 * can hold them all.
 */
namespace Aircraft_Systems
{
    internal enum EfisSwitch
    {
        GFEFIS_SW_1 = 0x1,
        GFEFIS_SW_2 = 0x2,
        GFEFIS_SW_3 = 0x4,
        GFEFIS_SW_4 = 0x8,
        GFEFIS_SW_5 = 0x10,
        GFEFIS_SW_6 = 0x20,
        GFEFIS_SW_7 = 0x40,
        GFEFIS_SW_8 = 0x80,
        GFEFIS_SW_9 = 0x100,
        GFEFIS_SW_10 = 0x200,
        GFEFIS_SW_11 = 0x400,
        GFEFIS_SW_12 = 0x800,
        GFEFIS_SW_13 = 0x1000,
        GFEFIS_SW_14 = 0x2000,
        GFEFIS_SW_15 = 0x4000,
        GFEFIS_SW_16 = 0x8000,
        /// <summary>
        /// 0x0F masks switches 1 to 4, and 0xF0 masks switches 5 to 8.
        /// </summary>
        GFEFIS_MASK_SEL1 = 0x0F,
        GFEFIS_MASK_SEL2 = 0xF0
    }
}
