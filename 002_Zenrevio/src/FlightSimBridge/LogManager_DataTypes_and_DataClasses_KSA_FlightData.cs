/*
 * Two byte-backed enums for serial port and input modes, numbered from zero, so
 * SERIAL_MODE_UART_FIXED_BAUD_RATE is 3.
 */
namespace FlightSimBridge
{
    internal enum SerialPortMode : byte
    {
        SERIAL_MODE_USB_DUAL_PORT,
        SERIAL_MODE_USB_CHAINED,
        SERIAL_MODE_UART_DETECT_BAUD_RATE,
        SERIAL_MODE_UART_FIXED_BAUD_RATE
    }

    internal enum InputMode : byte
    {
        INPUT_MODE_SERIAL,
        INPUT_MODE_ANALOG,
        INPUT_MODE_PULSE_WIDTH
    }
}
