/*
 * Pulse engine commands numbered implicitly from GetStatus at 0 to ConfigureThreading at 16, so
 * inserting a member renumbers every later one.
 */
namespace FlightSimInterop
{
    internal enum PulseEngineCommand
    {
        GetStatus = 0,
        SetupPulseEngine,
        GetAxisParameters,
        SetAxisParameters,
        SetPosition,
        SetState,
        Move,
        ExternalOutputsGet,
        ExternalOutputsSet,
        FillBuffer,
        ClearBuffer,
        RebootEngine,
        StartHoming,
        StopHoming,
        StartProbing,
        StopProbing,
        ConfigureThreading
    }
}
