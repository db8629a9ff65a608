/*
 * Run modes NORMAL, SETUP and LIGHTTEST, numbered 0 to 2.
 */
namespace FlightSimInterop
{
    public enum RunMode
    {
        NORMAL,
        SETUP,
        LIGHTTEST
    }
}
