/*
 * Source of ATC text, numbered 0 (NONE) to 5 (ATIS) in declared order.
 */
namespace FlightSimInterop
{
    internal enum AtcTextSource
    {
        SIMCONNECT_ATC_TEXT_NONE = 0,
        SIMCONNECT_ATC_TEXT_ATC_USER,
        SIMCONNECT_ATC_TEXT_USER_ATC,
        SIMCONNECT_ATC_TEXT_ATC_AI,
        SIMCONNECT_ATC_TEXT_AI_ATC,
        SIMCONNECT_ATC_TEXT_ATIS
    }
}
