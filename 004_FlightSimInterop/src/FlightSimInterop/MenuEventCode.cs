/*
 * Ten menu selections valued 0 to 9, then status codes from DISPLAYED (0x10000) up to TIMEOUT
 * (0x10004).
 */
namespace FlightSimInterop
{
	internal enum MenuEventCode
	{
		MENU_SELECT_1,
		MENU_SELECT_2,
		MENU_SELECT_3,
		MENU_SELECT_4,
		MENU_SELECT_5,
		MENU_SELECT_6,
		MENU_SELECT_7,
		MENU_SELECT_8,
		MENU_SELECT_9,
		MENU_SELECT_10,
		DISPLAYED = 0x10000,
		QUEUED,
		REMOVED,
		REPLACED,
		TIMEOUT
	}
}
