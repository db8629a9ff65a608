/*
 * Five message states numbered 0 to 4; New is zero and so the default value.
 */
namespace FlightSimInterop
{
    internal enum MessageStatus
    {
        New,
        Viewed,
        Sent,
        Open,
        Ack
    }
}
