namespace Aircraft_Systems
{
    /// <summary>
    /// The codes are sent as request bytes; the gaps at 0x85 and 0x88 to 0x8F are simply not
    /// defined here.
    /// </summary>
    enum ControllerRequestCode
    {
        REQUEST_GET_PARAMETER = 0x81, // Get state
        REQUEST_SET_PARAMETER = 0x82, // Set state
        REQUEST_GET_VARIABLES = 0x83, // Get variables
        REQUEST_SET_TARGET = 0x84, // Set target
        REQUEST_CLEAR_ERRORS = 0x86, // Clear errors
        REQUEST_MOTOR_OFF = 0x87, // Motor off
        REQUEST_REINITIALIZE = 0x90, // Reinitialize
        REQUEST_START_BOOTLOADER = 0xff, // Start bootloader
    }
}
