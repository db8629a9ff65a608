/*
 * Byte-sized input mode with explicit values 0 (serial) to 2 (pulse width).
 */
namespace FlightSimInterop
{
    internal enum InputMode : byte
    {
        INPUT_MODE_SERIAL = 0x00,
        INPUT_MODE_ANALOG = 0x01,
        INPUT_MODE_PULSE_WIDTH = 0x02
    }
}
