/*
 * Names motor controller request codes from 129 to 255; 133 and 136 to 143 have no member, and
 * every value fits in one byte.
 */
namespace FlightSimInterop
{
    internal enum MotorControllerRequest
    {
        REQUEST_GET_PARAMETER = 129,
        REQUEST_SET_PARAMETER = 130,
        REQUEST_GET_VARIABLES = 131,
        REQUEST_SET_TARGET = 132,
        REQUEST_CLEAR_ERRORS = 134,
        REQUEST_MOTOR_OFF = 135,
        REQUEST_REINITIALIZE = 144,
        REQUEST_START_BOOTLOADER = 255
    }
}
