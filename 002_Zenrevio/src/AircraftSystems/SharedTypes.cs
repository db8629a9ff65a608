/*
 * Collects small shared types: byte-backed binary subtypes, flag sets whose members combine
 * bitwise, and phase, color, status and comparison enums with explicit values. It also declares
 * two interfaces, one that returns a data source and one for a set of items whose changing
 * operations hand back an IItemSet.
 */
namespace AircraftSystems
{
    /// <summary>
    /// Backed by byte, so every value, up to UserDefined at 128, fits in one byte; the values 6
    /// through 127 have no name.
    /// </summary>
    internal enum BinarySubtype : byte
    {
        Binary = 0,
        Function = 1,
        /// <summary>
        /// Referencing BinaryOld or UuidOld in code is flagged with the attached message.
        /// </summary>
        [System.Obsolete("This type has been deprecated in the BSON specification. Use Binary instead.")]
        BinaryOld = 2,
        [System.Obsolete("This type has been deprecated in the BSON specification. Use Uuid instead.")]
        UuidOld = 3,
        Uuid = 4,
        Md5 = 5,
        UserDefined = 128,
    }

    /// <summary>
    /// The members are distinct bits, so they combine: CHANGED | BLOCK is 5, and DEFAULT, 0, means
    /// no flag is set.
    /// </summary>
    [System.Flags]
    internal enum ChangeFlags2 : int
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
        BLOCK = 4,
    }

    /// <summary>
    /// The values are sparse, so casting an arbitrary int gives a named member only when it equals
    /// one of these ten; Enum.IsDefined checks that.
    /// </summary>
    internal enum ApproachPhase : int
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

    internal interface IDataSource
    {
        _qPzedysMypq6ELy4chDUmAOwCHi GetSource();
    }

    internal enum NullHandling
    {
        Default = 0,
        AllowNull = 1,
        Always = 2,
        DisallowNull = 3,
    }

    /// <summary>
    /// Add, Remove and the set operations return an IItemSet, so callers should keep the returned
    /// set rather than assume the receiver changed. Count comes from IReadOnlyCollection.
    /// </summary>
    internal interface IItemSet<T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.Generic.IReadOnlyCollection<T0>, System.Collections.IEnumerable
    {
        IItemSet<T0> Clone();
        bool Contains(T0 value);
        IItemSet<T0> Add(T0 value);
        IItemSet<T0> Remove(T0 value);
        bool TryGetMatch(T0 value, out T0 match);
        IItemSet<T0> UnionWith(System.Collections.Generic.IEnumerable<T0> other);
        IItemSet<T0> IntersectWith(System.Collections.Generic.IEnumerable<T0> other);
        IItemSet<T0> ExceptWith(System.Collections.Generic.IEnumerable<T0> other);
        IItemSet<T0> SymmetricExceptWith(System.Collections.Generic.IEnumerable<T0> other);
        bool IsSubsetOf(System.Collections.Generic.IEnumerable<T0> other);
        bool IsSupersetOf(System.Collections.Generic.IEnumerable<T0> other);
        bool IsProperSubsetOf(System.Collections.Generic.IEnumerable<T0> other);
        bool IsProperSupersetOf(System.Collections.Generic.IEnumerable<T0> other);
        bool Overlaps(System.Collections.Generic.IEnumerable<T0> other);
        bool SetEquals(System.Collections.Generic.IEnumerable<T0> other);
    }

    /// <summary>
    /// Each PRINT member equals its SCROLL counterpart plus 0x100: for example, SCROLL_RED is 0x2
    /// and PRINT_RED is 0x102. MENU stands alone at 0x200.
    /// </summary>
    internal enum DisplayColor : int
    {
        SCROLL_BLACK = 0x0,
        SCROLL_WHITE = 0x1,
        SCROLL_RED = 0x2,
        SCROLL_GREEN = 0x3,
        SCROLL_BLUE = 0x4,
        SCROLL_YELLOW = 0x5,
        SCROLL_MAGENTA = 0x6,
        SCROLL_CYAN = 0x7,
        PRINT_BLACK = 0x100,
        PRINT_WHITE = 0x101,
        PRINT_RED = 0x102,
        PRINT_GREEN = 0x103,
        PRINT_BLUE = 0x104,
        PRINT_YELLOW = 0x105,
        PRINT_MAGENTA = 0x106,
        PRINT_CYAN = 0x107,
        MENU = 0x200,
    }

    internal enum ValidationStatus
    {
        Initializing = 0,
        Error = 1,
        Valid = 2,
    }

    /// <summary>
    /// Each member carries its operator symbol in a DescriptionAttribute that can be read through
    /// reflection, such as "&gt;=" for GreaterThanOrEqualTo.
    /// </summary>
    internal enum ComparisonOperator
    {
        [System.ComponentModel.Description(">")]
        GreaterThan = 0,

        [System.ComponentModel.Description(">=")]
        GreaterThanOrEqualTo = 1,

        [System.ComponentModel.Description("<")]
        LesserThan = 2,

        [System.ComponentModel.Description("<=")]
        LesserThanOrEqualTo = 3,

        [System.ComponentModel.Description("=")]
        EqualTo = 4,

        [System.ComponentModel.Description("!=")]
        NotEqualTo = 5,
    }

    /// <summary>
    /// Default is 7, the bitwise union of Access 1, Assign 2 and
    /// InstantiatedWithFixedConstructorSignature 4, so it leaves out
    /// InstantiatedNoFixedConstructorSignature 8.
    /// </summary>
    [System.Flags]
    internal enum MemberUsage : int
    {
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }

    internal enum GoalStatus
    {
        GOAL_PENDING = 0,
        GOAL_COMPLETED = 1,
        GOAL_FAILED = 2,
    }

    internal enum SourceInfo : int
    {
        NONE = 0,
        LEFT = 1,
        RIGHT = 2,
        CENTER = 3,
        WATER = 4,
        A = 5,
        B = 6,
    }

    internal enum AtcFacility : int
    {
        NONE = 0,
        ATIS = 1,
        CLEARANCEDELIVERY = 2,
        GROUND = 3,
        TOWER = 4,
        CENTER = 5,
        APPROACH = 6,
        DEPARTURE = 7,
        FSS = 8,
        CTAF = 9,
        ASOS = 10,
    }
}
