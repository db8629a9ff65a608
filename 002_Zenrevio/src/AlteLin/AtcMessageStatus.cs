/*
 * Four ATC message statuses, sent, accepted, rejected and received, numbered zero to three.
 */
namespace AlteLin
{
    enum AtcMessageStatus
    {
        SIMCONNECT_ATC_MSG_STATUS_SENT,

        SIMCONNECT_ATC_MSG_STATUS_ACCEPTED,

        SIMCONNECT_ATC_MSG_STATUS_REJECTED,

        SIMCONNECT_ATC_MSG_STATUS_RECEIVED
    }
}
