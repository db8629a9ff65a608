/*
 * Byte-sized serial modes: USB dual port or chained, UART with detected or fixed baud.
 */
namespace AlteLin
{
    enum SerialMode : byte
    {
        SERIAL_MODE_USB_DUAL_PORT = 0,
        SERIAL_MODE_USB_CHAINED = 1,
        SERIAL_MODE_UART_DETECT_BAUD_RATE = 2,
        SERIAL_MODE_UART_FIXED_BAUD_RATE = 3
    }
}
