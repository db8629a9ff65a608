/*
 * Names five message statuses numbered 0 to 4, with New as zero.
 */
namespace FlightSimInterop
{
    internal enum MessageStatus
    {
        New = 0,
        Viewed = 1,
        Sent = 2,
        Open = 3,
        Ack = 4
    }
}
