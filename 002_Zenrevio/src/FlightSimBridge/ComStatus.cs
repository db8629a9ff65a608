/*
 * Reports a communication state: Inop (0, the default), StandBy or ComInProg.
 */
namespace FlightSimBridge
{
    public enum ComStatus
    {
        Inop,
        StandBy,
        ComInProg
    }
}
