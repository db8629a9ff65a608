/*
 * Input signal modes held in one byte, numbered 0 to 2.
 */
namespace AircraftSystems
{
    internal enum InputMode : byte
    {
        INPUT_MODE_SERIAL,
        INPUT_MODE_ANALOG,
        INPUT_MODE_PULSE_WIDTH
    }
}
