/*
 * Byte-backed enum of three input modes, so each value fits in one byte.
 */
namespace FlightSimInterop
{
    internal enum InputMode : byte
    {
        INPUT_MODE_SERIAL,
        INPUT_MODE_ANALOG,
        INPUT_MODE_PULSE_WIDTH
    }
}
