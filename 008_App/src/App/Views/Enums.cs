/*
 * Defines the named constants that the rest of the program uses for simulator error codes,
 * aircraft and ATC state, flight phases, drawing commands, licensing and formatting options. Most
 * enums are plain ordinal lists starting at 0, so a field that is never assigned reads as its
 * first member. The types marked Flags hold bit values that are meant to be combined with bitwise
 * OR.
 */
using System;

namespace App.Views
{
    /// <summary>
    /// Codes 0 to 15 run without gaps, 999 stands apart, and the last five start at 65536, which is
    /// above any 16-bit value, so they never collide with the lower codes.
    /// </summary>
    internal enum FsuipcErrorCode
    {
        FSUIPC_ERR_OK = 0,
        FSUIPC_ERR_OPEN = 1,
        FSUIPC_ERR_NOFS = 2,
        FSUIPC_ERR_REGMSG = 3,
        FSUIPC_ERR_ATOM = 4,
        FSUIPC_ERR_MAP = 5,
        FSUIPC_ERR_VIEW = 6,
        FSUIPC_ERR_VERSION = 7,
        FSUIPC_ERR_WRONGFS = 8,
        FSUIPC_ERR_NOTOPEN = 9,
        FSUIPC_ERR_NODATA = 10,
        FSUIPC_ERR_TIMEOUT = 11,
        FSUIPC_ERR_SENDMSG = 12,
        FSUIPC_ERR_DATA = 13,
        FSUIPC_ERR_RUNNING = 14,
        FSUIPC_ERR_SIZE = 15,
        FSUIPC_ERR_WRITE_OVERFLOW = 999,
        FSUIPC_KEY_SLOTS_FULL = 65536,
        FSUIPC_BUTTON_SLOTS_FULL = 65537,
        FSUIPC_PARENT_MENU_NOT_FOUND = 65538,
        FSUIPC_TYPE_NOT_SUPPORTED = 65539,
        FSUIPC_WRITE_OFFSET_NEVER_READ = 65540
    }

    /// <summary>
    /// Ignore is 0, so an unset LoadMode means nothing is loaded.
    /// </summary>
    internal enum LoadMode
    {
        Ignore = 0,
        Load = 1
    }

    internal enum AircraftState
    {
        ColdAndDark = 0,
        Ready = 1,
        ApuStarted = 2
    }

    /// <summary>
    /// NONE is 0 and is therefore the default value of any unassigned field of this type.
    /// </summary>
    internal enum TaxiClearanceState
    {
        NONE = 0,
        HOLDSHORT = 1,
        TAXI_AND_HOLD = 2,
        CLEARED = 3,
        OUT_OF_AREA = 4
    }

    /// <summary>
    /// PreFlight is 0, so a new phase field starts before takeoff. GA sits between Approach and
    /// Done in numeric order, so comparisons by value put it after Approach.
    /// </summary>
    internal enum FlightPhase
    {
        PreFlight = 0,
        Takeoff = 1,
        Climb = 2,
        Cruise = 3,
        Descent = 4,
        Approach = 5,
        GA = 6,
        Done = 7
    }

    /// <summary>
    /// Regular is 0 and sets no bits. Combining Bold and Italic gives 1 | 2 = 3.
    /// </summary>
    [Flags]
    internal enum FontStyleFlags
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8
    }

    /// <summary>
    /// None is 0, so a default-initialized command does nothing. The remaining values run from 1 to
    /// 30 without gaps.
    /// </summary>
    internal enum GraphicsCommand
    {
        None = 0,
        BeginControl = 1,
        EndControl = 2,
        Clear = 3,
        DrawArc = 4,
        DrawEllipse = 5,
        DrawImage = 6,
        DrawLine = 7,
        DrawLines = 8,
        DrawPath = 9,
        DrawRectangle = 10,
        DrawString = 11,
        FillEllipse = 12,
        FillPath = 13,
        FillPie = 14,
        FillPolygon = 15,
        FillRectangle = 16,
        ResetClip = 17,
        ResetTransform = 18,
        Restore = 19,
        RotateTransform = 20,
        Save = 21,
        ScaleTransform = 22,
        SetClip = 23,
        TranslateTransform = 24,
        SetTextRenderingHint = 25,
        SetSmoothingMode = 26,
        SetPixelOffsetMode = 27,
        SetInterpolationMode = 28,
        SetCompositingQuality = 29,
        SetCompositingMode = 30
    }

    public enum SimulatorType
    {
        MSFS = 0,
        XPlane = 1,
        Embedded = 2,
        SimConnect = 3
    }

    internal enum ConstructionMode
    {
        Default = 0,
        AllowNonPublicDefaultConstructor = 1
    }

    /// <summary>
    /// Each member is a distinct power of two, so several can share one value. For example, IFR |
    /// LEFTTURN = 1 | 8 = 9.
    /// </summary>
    internal enum ClearanceFlags
    {
        IFR = 1,
        CHANGED_ALT = 2,
        CHANGED_HDG = 4,
        LEFTTURN = 8,
        ATCLEAREDALT = 16,
        ASSIGNALTONMISSED = 32,
        INFLIGHTIFRREQUEST = 64,
        FIRSTAPPROACHASSIGNMENT = 128,
        DECLAREDPUBLISHEDMISSED = 256,
        ARRIVALDESCENT = 512
    }

    internal enum JitCompilerKind
    {
        Default = 0,
        LegacyJit = 1,
        RyuJit = 2,
        Llvm = 3
    }

    internal enum AudioRoute
    {
        None = 0,
        Headset = 1,
        Speaker = 2,
        VHF1 = 3,
        VHF2 = 4
    }

    internal enum TimeStampKind
    {
        Local = 0,
        Utc = 1,
        Unspecified = 2,
        RoundtripKind = 3
    }

    internal enum OperationStatus
    {
        COMPLETED = 0,
        FAILED = 1
    }

    internal enum LicenseEdition
    {
        ACADEMIC = 0,
        PROFESSIONAL = 1,
        PROFESSIONAL_PLUS = 2,
        UNKNOWN = 3
    }

    /// <summary>
    /// Default and Itself share the value 1, so they cannot be told apart at run time. WithMembers
    /// is Itself | Members = 1 | 2 = 3.
    /// </summary>
    [Flags]
    internal enum BindingScope
    {
        Default = 1,
        Itself = 1,
        Members = 2,
        WithMembers = 3
    }

    internal enum AircraftFamily
    {
        Pure = 0,
        FSExtended = 1,
        ProSimExtended = 2
    }

    internal enum SwitchState
    {
        OFF = 0,
        ON = 1
    }

    internal enum InclusionMode
    {
        Include = 0,
        Ignore = 1
    }

    /// <summary>
    /// The default value 0 is REMAIN_IN_PATTERN, not NONE, because NONE is 6. An unassigned field
    /// therefore reads as remaining in the pattern.
    /// </summary>
    internal enum DepartureInstruction
    {
        REMAIN_IN_PATTERN = 0,
        DEPART_STRAIGHT_OUT = 1,
        DEPART_NORTH = 2,
        DEPART_SOUTH = 3,
        DEPART_EAST = 4,
        DEPART_WEST = 5,
        NONE = 6
    }

    /// <summary>
    /// The values run from NO (0) through REQUEST (1) to YES (2).
    /// </summary>
    internal enum RequestState
    {
        NO = 0,
        REQUEST = 1,
        YES = 2
    }

    internal enum WaypointKind
    {
        NONE = 0,
        AIRPORT = 1,
        INTERSECTION = 2,
        VOR = 3,
        NDB = 4,
        USER = 5,
        ATC = 6
    }

    /// <summary>
    /// All equals Objects | Arrays = 3. Auto is a separate bit (4), so it can be combined with any
    /// of the other options.
    /// </summary>
    [Flags]
    internal enum JsonFormatOptions
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3,
        Auto = 4
    }
}
