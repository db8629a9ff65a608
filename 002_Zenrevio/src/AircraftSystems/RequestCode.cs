/*
 * Implicit values continue from 129: SET_PARAMETER 130, GET_VARIABLES 131, SET_TARGET 132,
 * MOTOR_OFF 135.
 */
namespace AircraftSystems
{
	internal enum RequestCode
	{
		REQUEST_GET_PARAMETER = 129,
		REQUEST_SET_PARAMETER,
		REQUEST_GET_VARIABLES,
		REQUEST_SET_TARGET,
		REQUEST_CLEAR_ERRORS = 134,
		REQUEST_MOTOR_OFF,
		REQUEST_REINITIALIZE = 144,
		REQUEST_START_BOOTLOADER = 255
	}
}
