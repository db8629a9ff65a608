/*
 * Defines the named integer codes the namespace switches on: device models, request parameter
 * sources, motor faults, panel button bits, clearance states, BSON element kinds and similar. Each
 * enum fixes its underlying type and gives every member an explicit value, so the numbers stay
 * stable when stored, sent or cast from raw data. A field of any of these types that is never
 * assigned reads as the member equal to zero, such as ColdAndDark, GENERIC_V2, Rte or NONE.
 */
using System;

namespace Dispatch
{
    public enum PowerState : int
    {
        ColdAndDark = 0,
        Ready = 1,
        ApuStarted = 2,
    }

    /// <summary>
    /// The values have gaps, for example 3 then 10 and 21 then 28, and UnsupportedDevice is 255, so
    /// the codes cannot serve as contiguous array indexes. Casting an unlisted number to this type
    /// does not fail; it just matches no member.
    /// </summary>
    internal enum PoKeysDeviceType : int
    {
        PoKeys55v1 = 0,
        PoKeys55v2 = 1,
        PoKeys55v3 = 2,
        PoKeys55_Recovery = 3,
        PoKeys56U = 10,
        PoKeys56E = 11,
        PoKeys56U_recovery = 15,
        PoKeys56E_recovery = 16,
        PoTLog27U = 20,
        PoTLog27E = 21,
        PoKeys57Uv0 = 28,
        PoKeys57Ev0 = 29,
        PoKeys57U = 30,
        PoKeys57E = 31,
        PoKeys57CNC = 32,
        PoPLC57NG = 37,
        PoKeys57CNCdb25 = 38,
        PoKeys57Utest = 39,
        PoKeys58EU = 40,
        PoBootload = 41,
        PoPLC = 50,
        UnsupportedDevice = 255,
    }

    internal enum ParameterSource : int
    {
        Cookie = 0,
        GetOrPost = 1,
        UrlSegment = 2,
        HttpHeader = 3,
        RequestBody = 4,
        QueryString = 5,
        QueryStringWithoutEncode = 6,
    }

    /// <summary>
    /// Backed by a byte, so a single received status byte casts straight in. Values 0 to 12 are
    /// named, and any other byte still casts but matches no member.
    /// </summary>
    internal enum MotorErrorCode : byte
    {
        ERROR_AWAITING_COMMAND = 0,
        ERROR_NO_POWER = 1,
        ERROR_MOTOR_DRIVER = 2,
        ERROR_INPUT_INVALID = 3,
        ERROR_INPUT_DISCONNECT = 4,
        ERROR_FEEDBACK_DISCONNECT = 5,
        ERROR_MAXIMUM_CURRENT_EXCEEDED = 6,
        ERROR_SERIAL_SIGNAL = 7,
        ERROR_SERIAL_OVERRUN = 8,
        ERROR_SERIAL_BUFFER_FULL = 9,
        ERROR_SERIAL_CRC = 10,
        ERROR_SERIAL_PROTOCOL = 11,
        ERROR_SERIAL_TIMEOUT = 12,
    }

    /// <summary>
    /// The signed values let decisions be ordered numerically: Deny (-1) &lt; Neutral (0) &lt;
    /// Accept (1).
    /// </summary>
    internal enum AcceptanceDecision : int
    {
        Deny = -1,
        Neutral = 0,
        Accept = 1,
    }

    public enum BackendKind : int
    {
        GENERIC_V2 = 0,
        AWS = 1,
        RDOnly = 2,
    }

    public enum RouteKind : int
    {
        Rte = 0,
    }

    public enum Sequencing : int
    {
        RANDOM = 0,
    }

    /// <summary>
    /// Marked [Flags] even though MASTER (bit 0) is the only member, so test it with (value &amp;
    /// MASTER) != 0 to stay correct when other bits are set.
    /// </summary>
    [Flags]
    internal enum ControlFlags : int
    {
        MASTER = 1,
    }

    /// <summary>
    /// Each LED member has the same value as the switch with the same number, so both names refer
    /// to one bit; for example SW_5 and LED_5 are both 16 (1 &lt;&lt; 4). BACKLIGHT shares bit 31
    /// (2147483648) with SW_32 and LED_32. Enum.ToString on an aliased value may return any of the
    /// names that share it.
    /// </summary>
    internal enum GfmcproButtonMask : uint
    {
        GFMCPPRO_SW_1 = 1u,
        GFMCPPRO_LED_1 = 1u,
        GFMCPPRO_SW_2 = 2u,
        GFMCPPRO_LED_2 = 2u,
        GFMCPPRO_SW_3 = 4u,
        GFMCPPRO_LED_3 = 4u,
        GFMCPPRO_SW_4 = 8u,
        GFMCPPRO_LED_4 = 8u,
        GFMCPPRO_SW_5 = 16u,
        GFMCPPRO_LED_5 = 16u,
        GFMCPPRO_SW_6 = 32u,
        GFMCPPRO_LED_6 = 32u,
        GFMCPPRO_SW_7 = 64u,
        GFMCPPRO_LED_7 = 64u,
        GFMCPPRO_SW_8 = 128u,
        GFMCPPRO_LED_8 = 128u,
        GFMCPPRO_SW_9 = 256u,
        GFMCPPRO_LED_9 = 256u,
        GFMCPPRO_SW_10 = 512u,
        GFMCPPRO_LED_10 = 512u,
        GFMCPPRO_SW_11 = 1024u,
        GFMCPPRO_LED_11 = 1024u,
        GFMCPPRO_SW_12 = 2048u,
        GFMCPPRO_LED_12 = 2048u,
        GFMCPPRO_SW_13 = 4096u,
        GFMCPPRO_LED_13 = 4096u,
        GFMCPPRO_SW_14 = 8192u,
        GFMCPPRO_LED_14 = 8192u,
        GFMCPPRO_SW_15 = 16384u,
        GFMCPPRO_LED_15 = 16384u,
        GFMCPPRO_SW_16 = 32768u,
        GFMCPPRO_LED_16 = 32768u,
        GFMCPPRO_SW_17 = 65536u,
        GFMCPPRO_LED_17 = 65536u,
        GFMCPPRO_SW_18 = 131072u,
        GFMCPPRO_LED_18 = 131072u,
        GFMCPPRO_SW_19 = 262144u,
        GFMCPPRO_LED_19 = 262144u,
        GFMCPPRO_SW_20 = 524288u,
        GFMCPPRO_LED_20 = 524288u,
        GFMCPPRO_SW_21 = 1048576u,
        GFMCPPRO_LED_21 = 1048576u,
        GFMCPPRO_SW_22 = 2097152u,
        GFMCPPRO_LED_22 = 2097152u,
        GFMCPPRO_SW_23 = 4194304u,
        GFMCPPRO_LED_23 = 4194304u,
        GFMCPPRO_SW_24 = 8388608u,
        GFMCPPRO_LED_24 = 8388608u,
        GFMCPPRO_SW_25 = 16777216u,
        GFMCPPRO_LED_25 = 16777216u,
        GFMCPPRO_SW_26 = 33554432u,
        GFMCPPRO_LED_26 = 33554432u,
        GFMCPPRO_SW_27 = 67108864u,
        GFMCPPRO_LED_27 = 67108864u,
        GFMCPPRO_SW_28 = 134217728u,
        GFMCPPRO_LED_28 = 134217728u,
        GFMCPPRO_SW_29 = 268435456u,
        GFMCPPRO_LED_29 = 268435456u,
        GFMCPPRO_SW_30 = 536870912u,
        GFMCPPRO_LED_30 = 536870912u,
        GFMCPPRO_SW_31 = 1073741824u,
        GFMCPPRO_LED_31 = 1073741824u,
        GFMCPPRO_SW_32 = 2147483648u,
        GFMCPPRO_LED_32 = 2147483648u,
        GFMCPPRO_BACKLIGHT = 2147483648u,
    }

    internal enum ClearanceState : int
    {
        NONE = 0,
        HOLDSHORT = 1,
        TAXI_AND_HOLD = 2,
        CLEARED = 3,
        OUT_OF_AREA = 4,
    }

    /// <summary>
    /// IgnoreAndPopulate (3) equals Ignore (1) | Populate (2). Include is 0, so HasFlag(Include) is
    /// true for every value, and Include can only be detected by an equality check.
    /// </summary>
    [Flags]
    public enum PopulationMode : int
    {
        Include = 0,
        Ignore = 1,
        Populate = 2,
        IgnoreAndPopulate = 3,
    }

    /// <summary>
    /// The sbyte backing lets MinKey be -1, which reads as 0xFF when the byte is treated as
    /// unsigned. MaxKey is 127, the largest sbyte value.
    /// </summary>
    internal enum BsonType : sbyte
    {
        Number = 1,
        String = 2,
        Object = 3,
        Array = 4,
        Binary = 5,
        Undefined = 6,
        Oid = 7,
        Boolean = 8,
        Date = 9,
        Null = 10,
        Regex = 11,
        Reference = 12,
        Code = 13,
        Symbol = 14,
        CodeWScope = 15,
        Integer = 16,
        TimeStamp = 17,
        Long = 18,
        MinKey = -1,
        MaxKey = 127,
    }

    /// <summary>
    /// OPTION_HIDE is -1 and OPTION_SHOW is 0, which leaves 1 to 10 for the numbered options.
    /// </summary>
    internal enum DisplayOption : int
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

    internal enum MediaTypeMatchKind : int
    {
        None = 0,
        MatchOnCanWriteType = 1,
        MatchOnRequestAcceptHeaderLiteral = 2,
        MatchOnRequestAcceptHeaderSubtypeMediaRange = 3,
        MatchOnRequestAcceptHeaderAllMediaRange = 4,
        MatchOnRequestWithMediaTypeMapping = 5,
        MatchOnRequestMediaType = 6,
    }
}
