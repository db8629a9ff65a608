/*
 * Eight packet kinds numbered 0 to 7 in order; INITREQUEST is zero.
 */
namespace AircraftSystems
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
