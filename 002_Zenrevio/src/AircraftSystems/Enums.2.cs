/*
 * Declares the enumerations shared across the aircraft systems code: modes, policies, data kinds
 * and several bit sets. Some are plain numbered choices; others give each member its own bit so
 * that values can be combined with bitwise OR and tested with AND.
 */
namespace AircraftSystems
{
    internal enum UpsertMode : int
    {
        AddOnly = 0,
        AddOrUpdate = 1
    }

    public enum SelectionLevel : int
    {
        Primary = 0,
        Secondary = 1,
        Tertiary = 2
    }

    internal enum ErrorAction : int
    {
        Throw = 0,
        Skip = 1,
        Retry = 2,
        InvokeErrorEvent = 3
    }

    internal enum DataType : int
    {
        Unknown = 0,
        Float64 = 1,
        Int32 = 2,
        String = 3
    }

    internal enum LandingEventKind : int
    {
        ANY = 0,
        FULL_STOP = 1,
        TOUCHDOWN = 2
    }

    internal enum SerializationFormat : int
    {
        Json = 0,
        Xml = 1
    }

    /// <summary>
    /// Each value is a distinct power of two (1 to 128), so switch states combine by OR. The enum
    /// has no [Flags] attribute, so ToString on a combined value such as 5 prints the number rather
    /// than the names.
    /// </summary>
    internal enum SwitchFlags : int
    {
        aoSWITCH_LIMIT_N = 1,
        aoSWITCH_LIMIT_P = 2,
        aoSWITCH_HOME = 4,
        aoSWITCH_COMBINED_LN_H = 8,
        aoSWITCH_COMBINED_LP_H = 16,
        aoSWITCH_INVERT_LIMIT_N = 32,
        aoSWITCH_INVERT_LIMIT_P = 64,
        aoSWITCH_INVERT_HOME = 128
    }

    internal enum CompressionDirection : int
    {
        Compress = 0,
        Decompress = 1
    }

    public enum ResourceLoadMode : int
    {
        Ignore = 0,
        Load = 1
    }

    internal enum SettingsStorage : int
    {
        None = 0,
        ToFile = 1,
        ToRegistry = 2,
        FromAssembly = 3
    }

    internal enum CameraMode : int
    {
        NONE = 0,
        Infrared = 1,
        IR_BLACK_HOT = 2,
        GDATA = 3
    }

    public enum InvalidCharPolicy : int
    {
        Replace = 0,
        Ignore = 1,
        Error = 2
    }

    public enum ValueKind : int
    {
        String = 0,
        Symbol = 1,
        DefaultValue = 2
    }

    public enum DetailLevel : int
    {
        Simple = 0,
        Full = 1
    }

    internal enum ProcessOutcome : int
    {
        FAILED = 0,
        CRASHED = 1,
        SUCCEEDED = 2
    }

    /// <summary>
    /// The sixteen switch values occupy bits 0–15 (1 to 32768). The masks select groups: MASK_SEL1
    /// = 15 = SW_1|SW_2|SW_3|SW_4, and MASK_SEL2 = 240 = SW_5 through SW_8. So state &amp;
    /// GFEFIS_MASK_SEL2 keeps only switches 5–8.
    /// </summary>
    internal enum EfisSwitch : int
    {
        GFEFIS_SW_1 = 1,
        GFEFIS_SW_2 = 2,
        GFEFIS_SW_3 = 4,
        GFEFIS_SW_4 = 8,
        GFEFIS_SW_5 = 16,
        GFEFIS_SW_6 = 32,
        GFEFIS_SW_7 = 64,
        GFEFIS_SW_8 = 128,
        GFEFIS_SW_9 = 256,
        GFEFIS_SW_10 = 512,
        GFEFIS_SW_11 = 1024,
        GFEFIS_SW_12 = 2048,
        GFEFIS_SW_13 = 4096,
        GFEFIS_SW_14 = 8192,
        GFEFIS_SW_15 = 16384,
        GFEFIS_SW_16 = 32768,
        GFEFIS_MASK_SEL1 = 15,
        GFEFIS_MASK_SEL2 = 240
    }

    /// <summary>
    /// Default and Never share the value 0, so they compare equal, and converting 0 back to a name
    /// can yield either one.
    /// </summary>
    internal enum FlushPolicy : int
    {
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2
    }

    /// <summary>
    /// As with FlushPolicy, Default and Never are the same value 0 and cannot be told apart at run
    /// time.
    /// </summary>
    internal enum SavePolicy : int
    {
        Default = 0,
        Never = 0,
        AsNecessary = 1,
        Always = 2
    }

    public enum LinkDirection : int
    {
        Uplink = 0,
        Downlink = 1
    }

    /// <summary>
    /// All = 3 is exactly Objects | Arrays, so HasFlag(All) is true only when both bits are set.
    /// </summary>
    [System.Flags]
    public enum ReferenceScope : int
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3
    }

    /// <summary>
    /// UpdatedContent = 6 contains the ModifyExistingContent bit (2) plus bit 4, which has no name
    /// of its own. UpdatedContent.HasFlag(ModifyExistingContent) is therefore true, but the reverse
    /// is false.
    /// </summary>
    [System.Flags]
    internal enum ContentAccess : int
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6
    }

    /// <summary>
    /// StandardRights spans bits 16–19 (0x000F0000) and does not overlap the single-bit rights
    /// 0x0001–0x0010. The two kinds can be ORed together without interfering.
    /// </summary>
    [System.Flags]
    internal enum SectionAccess : uint
    {
        StandardRights = 0x000F0000,
        Query = 0x0001,
        MapWrite = 0x0002,
        MapRead = 0x0004,
        MapExecute = 0x0008,
        SectionExtendSize = 0x0010
    }

    /// <summary>
    /// Host systems are single bits, with None = 0, so a value can name several systems at once.
    /// </summary>
    [System.Flags]
    internal enum ZipHostSystem : int
    {
        None = 0,
        Dos = 1,
        Windows = 2,
        Unix = 4,
        InfoZip1 = 8
    }

    [System.Flags]
    internal enum AccessFlags : int
    {
        DEFAULT = 0,
        READ_ONLY = 1
    }
}
