/*
 * Packet kind codes, numbered consecutively from 0 to 7, one for each message type.
 */
namespace App.Sequences
{
    internal enum PacketType
    {
        PKTTYPE_INITREQUEST = 0,
        PKTTYPE_DELETENOTIFY = 1,
        PKTTYPE_FLIGHTPLANFILE = 2,
        PKTTYPE_AUTOTUNE = 3,
        PKTTYPE_MENUUPDATE = 4,
        PKTTYPE_SELECTAIRPORT = 5,
        PKTTYPE_SELECTRUNWAY = 6,
        PKTTYPE_RADIOMESSAGE = 7,
    }
}
