/*
 * Declares simulation enums for traffic density, departure, clearance, thermal view, facility,
 * object tag, radio navigation, route, update interval and menu option. It also declares a clock,
 * a notification queue and a stop-check delegate.
 */
namespace FlightSimInterop
{
    internal enum DensityLevel2
    {
        VERY_SPARSE,
        SPARSE,
        NORMAL,
        DENSE,
        VERY_DENSE,
        EXTREMELY_DENSE,
    }

    internal enum DepartureMode : int
    {
        REMAIN_IN_PATTERN = 0,
        DEPART_STRAIGHT_OUT = 1,
        DEPART_NORTH = 2,
        DEPART_SOUTH = 3,
        DEPART_EAST = 4,
        DEPART_WEST = 5,
        NONE = 6,
    }

    /// <summary>
    /// In hex, the IFR members all contain 0x10000, the full-stop members 0x20000 and the
    /// touch-and-go members 0x40000. A mask on those bits therefore separates the three groups,
    /// while the lower bits tell the steps within a group apart.
    /// </summary>
    internal enum ClearanceState : int
    {
        NONE = 0,
        IFR_EXPECTING_APPROACH = 65537,
        IFR_CLEARED_FOR_APPROACH = 65553,
        IFR_CLEARED_TO_LAND = 65809,
        VFR_FULL_STOP_REQUEST = 131072,
        VFR_FULL_STOP_FLYING_PATTERN = 135168,
        VFR_FULL_STOP_CLEARED_TO_LAND = 135424,
        VFR_TOUCH_AND_GO_REQUEST = 262144,
        VFR_TOUCH_AND_GO_FLYING_PATTERN = 266240,
        VFR_TOUCH_AND_GO_CLEARED_TO_LAND = 266496,
    }

    internal enum ThermalView : int
    {
        NONE = 0,
        IR = 1,
        IR_BLACK_HOT = 2,
        GDATA = 3,
    }

    /// <summary>
    /// COUNT equals the four kinds declared before it, so it can size an array indexed by those
    /// kinds.
    /// </summary>
    internal enum FacilityType : int
    {
        AIRPORT = 0,
        WAYPOINT = 1,
        NDB = 2,
        VOR = 3,
        COUNT = 4,
    }

    internal enum ObjectTag : int
    {
        NONE = 0,
        PARKING = 1,
        RUNWAY = 2,
    }

    internal enum RadioNavType : int
    {
        VOR = 0,
        ADF = 1,
        Locator = 2,
        ILS = 3,
    }

    internal enum RouteType : int
    {
        Rte = 0,
    }

    /// <summary>
    /// NEVER is 0, so a default-initialized UpdateInterval is NEVER.
    /// </summary>
    internal enum UpdateInterval : int
    {
        NEVER = 0,
        ONCE = 1,
        VISUAL_FRAME = 2,
        SIM_FRAME = 3,
        SECOND = 4,
    }

    /// <summary>
    /// OPTION_HIDE is -1 and OPTION_SHOW is 0, which leaves OPTION_01 to OPTION_10 equal to their
    /// own digits.
    /// </summary>
    internal enum MenuOption : int
    {
        OPTION_HIDE = -1,
        OPTION_SHOW = 0,
        OPTION_01 = 1,
        OPTION_02 = 2,
        OPTION_03 = 3,
        OPTION_04 = 4,
        OPTION_05 = 5,
        OPTION_06 = 6,
        OPTION_07 = 7,
        OPTION_08 = 8,
        OPTION_09 = 9,
        OPTION_10 = 10,
    }

    internal interface IClock
    {
        long GetTimestamp();
    }

    /// <summary>
    /// A call with one message binds to the single-message overload. The params overload takes zero
    /// or more messages, or an existing array.
    /// </summary>
    internal interface INotificationQueue
    {
        void Send(NotificationMessage message);
        void Send(params NotificationMessage[] messages);
    }

    internal delegate bool StopPredicate();
}
