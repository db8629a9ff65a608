/*
 * Sixteen single-bit switches, from 0x1 to 0x8000, plus two selection masks.
 */
namespace Interop
{
	internal enum PanelSwitches
	{
		GFEFIS_SW_1 = 1,
		GFEFIS_SW_2 = 2,
		GFEFIS_SW_3 = 4,
		GFEFIS_SW_4 = 8,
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
		/// 0xF covers SW_1 to SW_4, and 0xF0 covers SW_5 to SW_8, for example state &amp;
		/// GFEFIS_MASK_SEL2.
		/// </summary>
		GFEFIS_MASK_SEL1 = 0xF,
		GFEFIS_MASK_SEL2 = 0xF0
	}
}
