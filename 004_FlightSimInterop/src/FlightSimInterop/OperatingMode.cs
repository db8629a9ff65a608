/*
 * Names three operating modes, with NORMAL as the zero default.
 */
namespace FlightSimInterop
{
    public enum OperatingMode
    {
        NORMAL = 0,
        SETUP = 1,
        LIGHTTEST = 2
    }
}
