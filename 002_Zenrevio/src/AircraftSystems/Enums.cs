/*
 * Enumerations and one delegate used across the aircraft systems code. Every enum member has an
 * explicit value, so reordering members leaves the numbers unchanged.
 */
namespace AircraftSystems
{
    internal enum MediaTypeMatchMode
    {
        None = 0,
        MatchOnCanWriteType = 1,
        MatchOnRequestAcceptHeaderLiteral = 2,
        MatchOnRequestAcceptHeaderSubtypeMediaRange = 3,
        MatchOnRequestAcceptHeaderAllMediaRange = 4,
        MatchOnRequestWithMediaTypeMapping = 5,
        MatchOnRequestMediaType = 6
    }

    internal enum RequirementMode
    {
        Default = 0,
        AllowNull = 1,
        Always = 2,
        DisallowNull = 3
    }

    public enum DepthPreset
    {
        Near = 0,
        Center = 1,
        Far = 2
    }

    /// <summary>
    /// Several names are aliases for one value. None and Level0 are 0, BestSpeed and Level1 are 1,
    /// Default and Level6 are 6, and BestCompression and Level9 are 9. ToString on such a value may
    /// return either name.
    /// </summary>
    internal enum CompressionStrength
    {
        None = 0,
        Level0 = 0,
        BestSpeed = 1,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        Default = 6,
        Level6 = 6,
        Level7 = 7,
        Level8 = 8,
        BestCompression = 9,
        Level9 = 9
    }

    /// <summary>
    /// Each code is a distinct power of two (2^0, 2^10, 2^20, 2^30 and 2^8), so no two codes share
    /// a bit, even though the enum has no [Flags].
    /// </summary>
    internal enum DeviceRequestCode
    {
        GetDeviceConfiguration = 1,
        GetDeviceInputStatus = 1024,
        SetDeviceOutputStatus = 1048576,
        SetLEDPWMduty = 1073741824,
        ReadLightSensor = 256
    }

    internal enum NameCasing
    {
        AsIs = 0,
        CamelCase = 1,
        LowerCase = 2,
        PascalCase = 3
    }

    internal enum NullCheckKind
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3
    }

    internal delegate void NotifyHandler(object sender, System.EventArgs e);
}
