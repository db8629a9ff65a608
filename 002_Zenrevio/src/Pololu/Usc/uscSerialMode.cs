/*
 * Serial modes stored as a byte, with explicit values 0 to 3.
 */
namespace Pololu.Usc
{
    internal enum uscSerialMode : byte
    {
        SERIAL_MODE_USB_DUAL_PORT = 0,
        SERIAL_MODE_USB_CHAINED = 1,
        SERIAL_MODE_UART_DETECT_BAUD_RATE = 2,
        SERIAL_MODE_UART_FIXED_BAUD_RATE = 3,
    }
}
