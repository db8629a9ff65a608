/*
 * Declares a bit set of VOR station capabilities and a numbered enumeration of ATC text types,
 * from 0 to 5.
 */
namespace AircraftSystems
{
    /// <summary>
    /// The shifts give 1, 2, 4 and 8, so a station reporting both localizer and glide slope carries
    /// 6.
    /// </summary>
    [System.Flags]
    enum VorListFlags : int
    {
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_NAV_SIGNAL  = (1 << 0),
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_LOCALIZER   = (1 << 1),
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_GLIDE_SLOPE = (1 << 2),
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_DME         = (1 << 3)
    };

    enum AtcTextType : int
    {
        SIMCONNECT_ATC_TEXT_NONE = 0,
        SIMCONNECT_ATC_TEXT_ATC_USER = 1,
        SIMCONNECT_ATC_TEXT_USER_ATC = 2,
        SIMCONNECT_ATC_TEXT_ATC_AI = 3,
        SIMCONNECT_ATC_TEXT_AI_ATC = 4,
        SIMCONNECT_ATC_TEXT_ATIS = 5
    };
}
