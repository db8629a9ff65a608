/*
 * Four message states numbered 0 to 3 in declaration order, with SENT as zero and the default.
 */
namespace AircraftSystems
{
    internal enum AtcMessageStatus
    {
        SIMCONNECT_ATC_MSG_STATUS_SENT,
        SIMCONNECT_ATC_MSG_STATUS_ACCEPTED,
        SIMCONNECT_ATC_MSG_STATUS_REJECTED,
        SIMCONNECT_ATC_MSG_STATUS_RECEIVED
    }
}
