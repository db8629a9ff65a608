/*
 * Packet kinds numbered implicitly from PKTTYPE_INITREQUEST at 0 to PKTTYPE_RADIOMESSAGE at 7.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal enum PacketType
    {
        PKTTYPE_INITREQUEST,
        PKTTYPE_DELETENOTIFY,
        PKTTYPE_FLIGHTPLANFILE,
        PKTTYPE_AUTOTUNE,
        PKTTYPE_MENUUPDATE,
        PKTTYPE_SELECTAIRPORT,
        PKTTYPE_SELECTRUNWAY,
        PKTTYPE_RADIOMESSAGE
    }
}
