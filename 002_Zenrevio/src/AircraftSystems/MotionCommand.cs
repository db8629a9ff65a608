/*
 * Seventeen command codes numbered 0 to 16 by declaration order, from GetStatus up to
 * ConfigureThreading; inserting or reordering a member shifts the number of every member after it.
 */
namespace AircraftSystems
{
    internal enum MotionCommand
    {
        GetStatus,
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
