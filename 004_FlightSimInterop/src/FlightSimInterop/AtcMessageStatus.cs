/*
 * Status of an ATC message, numbered 0 (SENT) to 3 (RECEIVED) in declared order.
 */
namespace FlightSimInterop
{
    internal enum AtcMessageStatus
    {
        SIMCONNECT_ATC_MSG_STATUS_SENT = 0,
        SIMCONNECT_ATC_MSG_STATUS_ACCEPTED,
        SIMCONNECT_ATC_MSG_STATUS_REJECTED,
        SIMCONNECT_ATC_MSG_STATUS_RECEIVED
    }
}
