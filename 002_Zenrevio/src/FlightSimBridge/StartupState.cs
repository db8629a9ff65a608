/*
 * Int codes for startup states, from 0 cold and dark to 2.
 */
namespace FlightSimBridge
{
    public enum StartupState : int
    {
        ColdAndDark = 0,
        Ready = 1,
        ApuStarted = 2
    }
}
