/*
 * Two separate boolean checks: whether connected and whether available.
 */
namespace FlightSimInterop
{
    internal interface IStatusProbe
    {
        bool IsConnected();
        bool IsAvailable();
    }
}
