/*
 * Numbers each kind of ATC text message, from 0 for none up to 5 for ATIS.
 */
namespace FlightDataBridge;

internal enum AtcTextType
{
	SIMCONNECT_ATC_TEXT_NONE = 0,
	SIMCONNECT_ATC_TEXT_ATC_USER = 1,
	SIMCONNECT_ATC_TEXT_USER_ATC = 2,
	SIMCONNECT_ATC_TEXT_ATC_AI = 3,
	SIMCONNECT_ATC_TEXT_AI_ATC = 4,
	SIMCONNECT_ATC_TEXT_ATIS = 5
}
