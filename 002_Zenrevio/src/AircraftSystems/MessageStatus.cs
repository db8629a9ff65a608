/*
 * Five statuses numbered 0 to 4; New is zero and so the default value.
 */
namespace AircraftSystems
{
    public enum MessageStatus
    {
        New,
        Viewed,
        Sent,
        Open,
        Ack
    }
}
