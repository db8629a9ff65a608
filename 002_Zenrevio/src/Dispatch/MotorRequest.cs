/*
 * Request codes start at 129, so implicit steps give 130, 131 and 132. After that come 134, 135,
 * 144 and 255.
 */
namespace Dispatch
{
	internal enum MotorRequest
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
