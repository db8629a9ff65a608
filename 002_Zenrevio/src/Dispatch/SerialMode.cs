/*
 * Byte-sized serial modes, numbered 0 to 3 in declaration order.
 */
namespace Dispatch
{
    internal enum SerialMode
        : byte
    {
        SERIAL_MODE_USB_DUAL_PORT,
        SERIAL_MODE_USB_CHAINED,
        SERIAL_MODE_UART_DETECT_BAUD_RATE,
        SERIAL_MODE_UART_FIXED_BAUD_RATE
    }
}
