/*
 * Declares packet kinds, numbered 0 through 7 in order, and control facility kinds, with NONE as
 * 0.
 */
namespace Annotations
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
  internal enum ControlFacility
  {
    NONE,
    ATIS,
    CLEARANCEDELIVERY,
    GROUND,
    TOWER,
    CENTER,
    APPROACH,
    DEPARTURE,
    FSS,
    CTAF,
    ASOS
  }
}
