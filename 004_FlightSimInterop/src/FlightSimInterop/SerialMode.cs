/*
 * Byte-sized serial modes; the USB modes are 0 and 1, and the UART modes are 2 and 3.
 */
namespace FlightSimInterop
{
    internal enum SerialMode : byte
    {
        SERIAL_MODE_UART_DETECT_BAUD_RATE = 2,
        SERIAL_MODE_UART_FIXED_BAUD_RATE = 3,
        SERIAL_MODE_USB_CHAINED = 1,
        SERIAL_MODE_USB_DUAL_PORT = 0
    }
}
