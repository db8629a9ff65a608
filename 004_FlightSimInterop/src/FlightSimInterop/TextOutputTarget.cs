/*
 * Text output codes where the SCROLL colours run from 0 to 7, the PRINT colours from 256 to 263,
 * and MENU is 512.
 */
namespace FlightSimInterop
{
	internal enum TextOutputTarget
	{
		SCROLL_BLACK,
		SCROLL_WHITE,
		SCROLL_RED,
		SCROLL_GREEN,
		SCROLL_BLUE,
		SCROLL_YELLOW,
		SCROLL_MAGENTA,
		SCROLL_CYAN,
		PRINT_BLACK = 256,
		PRINT_WHITE,
		PRINT_RED,
		PRINT_GREEN,
		PRINT_BLUE,
		PRINT_YELLOW,
		PRINT_MAGENTA,
		PRINT_CYAN,
		MENU = 512
	}
}
