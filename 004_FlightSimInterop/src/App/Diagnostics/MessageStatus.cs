/*
 * Message states from New at zero through Viewed, Sent, Open and Ack.
 */
namespace App.Diagnostics {
internal enum MessageStatus {
New = 0,
Viewed = 1,
Sent = 2,
Open = 3,
Ack = 4


}}
