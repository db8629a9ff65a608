/*
 * Lists ATC text categories, numbered 0 to 5 in declaration order, with SIMCONNECT_ATC_TEXT_NONE
 * as the zero default.
 */
namespace FlightSimBridge
{

    enum AtcTextType
    {
        SIMCONNECT_ATC_TEXT_NONE,
        SIMCONNECT_ATC_TEXT_ATC_USER,
        SIMCONNECT_ATC_TEXT_USER_ATC,
        SIMCONNECT_ATC_TEXT_ATC_AI,
        SIMCONNECT_ATC_TEXT_AI_ATC,
        SIMCONNECT_ATC_TEXT_ATIS
    }
}
