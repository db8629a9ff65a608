/*
 * Message states, numbered 0 to 4 in the order listed.
 */
namespace App.Codec
{
    internal enum MessageStatus
    {
        New = 0,
        Viewed = 1,
        Sent = 2,
        Open = 3,
        Ack = 4,
    }
}
