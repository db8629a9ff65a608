/*
 * Menu commands numbered from 0 in declared order, with RESET first and the default.
 */
namespace FlightDataBridge;

internal enum MenuCommand
{
	RESET,
	SHOW,
	HIDE,
	TITLE,
	OPTION,
	CHOICE
}
