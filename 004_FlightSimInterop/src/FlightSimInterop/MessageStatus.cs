/*
 * Five statuses numbered in declared order, from New at zero to Ack at four.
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
