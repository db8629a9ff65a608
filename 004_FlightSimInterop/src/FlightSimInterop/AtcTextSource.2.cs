/*
 * Six ATC text source values numbered 0 to 5 in declared order, so NONE is zero and the default.
 */
namespace FlightSimInterop
{
    internal enum AtcTextSource
    {
        SIMCONNECT_ATC_TEXT_NONE,
        SIMCONNECT_ATC_TEXT_ATC_USER,
        SIMCONNECT_ATC_TEXT_USER_ATC,
        SIMCONNECT_ATC_TEXT_ATC_AI,
        SIMCONNECT_ATC_TEXT_AI_ATC,
        SIMCONNECT_ATC_TEXT_ATIS
    }
}
