/*
 * Navigation aid categories numbered 0 to 6, with NONE as the zero default.
 */
namespace FlightSimBridge
{
    internal enum NavigationAidType
    {
        NONE          = 0,
        AIRPORT       = 1,
        INTERSECTION  = 2,
        VOR           = 3,
        NDB           = 4,
        USER          = 5,
        ATC           = 6,
    }
}
