/*
 * Menu selections use 0 through 9, and status events start at 65536, so REPLACED is 65539 and
 * TIMEOUT is 65540.
 */
namespace AircraftSystems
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
		DISPLAYED = 65536,
		QUEUED,
		REMOVED,
		REPLACED,
		TIMEOUT
	}
}
