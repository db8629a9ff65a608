/*
 * Request codes from 0x81 to 0xFF; each fits in one byte and has bit 7 set.
 */
namespace FlightSimBridge
{
    internal enum RequestCode
    {
        // requests
        REQUEST_GET_PARAMETER = 0x81,
        REQUEST_SET_PARAMETER = 0x82,
        REQUEST_GET_VARIABLES = 0x83,
        REQUEST_SET_TARGET = 0x84,
        REQUEST_CLEAR_ERRORS = 0x86,
        REQUEST_MOTOR_OFF = 0x87,
        REQUEST_REINITIALIZE = 0x90,
        REQUEST_START_BOOTLOADER = 0xFF,
    }
}
