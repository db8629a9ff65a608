/*
 * OPTION_HIDE is -1 and OPTION_SHOW 0, so a zero-initialised value is OPTION_SHOW; OPTION_01 to
 * OPTION_10 equal 1 to 10.
 */
namespace FlightSimInterop;

internal enum DisplayOption
{
	OPTION_HIDE = -1,
	OPTION_SHOW = 0,
	OPTION_01 = 1,
	OPTION_02 = 2,
	OPTION_03 = 3,
	OPTION_04 = 4,
	OPTION_05 = 5,
	OPTION_06 = 6,
	OPTION_07 = 7,
	OPTION_08 = 8,
	OPTION_09 = 9,
	OPTION_10 = 10
}
