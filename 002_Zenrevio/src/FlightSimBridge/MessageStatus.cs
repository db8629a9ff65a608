/*
 * Message states New, Viewed, Sent, Open and Ack, numbered 0 to 4 in that order.
 */
namespace FlightSimBridge
{

    public enum MessageStatus
    {
        New,

        Viewed,

        Sent,

        Open,

        Ack
    };
}
