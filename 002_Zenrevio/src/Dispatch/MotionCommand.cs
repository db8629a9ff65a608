/*
 * Command codes sent to a motion or pulse engine.
 */
namespace Dispatch
{
    internal enum MotionCommand
    {
        /// <summary>
        /// The values are explicit and contiguous from 0 to 16, so each command's number stays
        /// fixed even if members are reordered or added elsewhere.
        /// </summary>
        GetStatus = 0,
        SetupPulseEngine = 1,
        GetAxisParameters = 2,
        SetAxisParameters = 3,
        SetPosition = 4,
        SetState = 5,
        Move = 6,
        ExternalOutputsGet = 7,
        ExternalOutputsSet = 8,
        FillBuffer = 9,
        ClearBuffer = 10,
        RebootEngine = 11,
        StartHoming = 12,
        StopHoming = 13,
        StartProbing = 14,
        StopProbing = 15,
        ConfigureThreading = 16
    }
}
