/*
 * Holds the enums shared across the codec: time kinds, HTTP completion options, device command
 * codes, flight phases, log levels, merge and null-handling modes, and media-type match kinds.
 */
namespace App.Codec
{
    public enum TimeKind
    {
        Local,
        Utc,
        Unspecified,
        RoundtripKind
    }

    internal enum ProtocolVersionCode
    {
        /// <summary>
        /// The only member has an explicit value, so casting it to int gives 50, not 0.
        /// </summary>
        version = 50
    }

    internal enum CompletionOption
    {
        ResponseContentRead,
        ResponseHeadersRead
    }

    public enum LoadBehavior
    {
        Ignore,
        Load
    }

    /// <summary>
    /// HasSymbolAndMatch equals HasSymbol | HasMatch (1 | 2 = 3), so combining the two single
    /// states by bitwise OR yields the named combined state.
    /// </summary>
    internal enum SymbolMatchState
    {
        HasSymbol = 1,
        HasMatch = 2,
        HasSymbolAndMatch = 3
    }

    /// <summary>
    /// Values are explicit and skip numbers, for example 133 and 136 to 143. Casting an integer
    /// outside this set gives an unnamed CommandCode value, not an exception.
    /// </summary>
    internal enum CommandCode
    {
        REQUEST_GET_PARAMETER = 129,
        REQUEST_SET_PARAMETER = 130,
        REQUEST_GET_VARIABLES = 131,
        REQUEST_SET_TARGET = 132,
        REQUEST_CLEAR_ERRORS = 134,
        REQUEST_MOTOR_OFF = 135,
        REQUEST_REINITIALIZE = 144,
        REQUEST_START_BOOTLOADER = 255
    }

    internal enum FlightPhase
    {
        PreFlight,
        Takeoff,
        Climb,
        Cruise,
        Descent,
        Approach,
        GA,
        Done
    }

    /// <summary>
    /// The members take the implicit values 0 to 4 in the order listed, so reordering them changes
    /// any stored or compared numbers.
    /// </summary>
    internal enum LogContext
    {
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }

    internal enum BlockKeyword
    {
        BEGIN,
        IF,
        ELSE
    }

    public enum ErrorPolicy
    {
        Ignore,
        Error
    }

    public enum MergeMode
    {
        Concat,
        Union,
        Replace,
        Merge
    }

    internal enum NullHandling
    {
        Default,
        AllowNull,
        Always,
        DisallowNull
    }

    internal enum MediaTypeMatch
    {
        None,
        MatchOnCanWriteType,
        MatchOnRequestAcceptHeaderLiteral,
        MatchOnRequestAcceptHeaderSubtypeMediaRange,
        MatchOnRequestAcceptHeaderAllMediaRange,
        MatchOnRequestWithMediaTypeMapping,
        MatchOnRequestMediaType
    }
}
