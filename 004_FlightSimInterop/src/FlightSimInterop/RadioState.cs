/*
 * Radio states: inoperative at 0, standby at 1, communication in progress at 2.
 */
namespace FlightSimInterop
{
    internal enum RadioState
    {
        Inop = 0,
        StandBy = 1,
        ComInProg = 2,
    }
}
