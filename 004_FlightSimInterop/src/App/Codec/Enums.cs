/*
 * Integer- and byte-backed enumerations for device commands, axis and motor settings, parse and
 * request outcomes, platform and archive metadata, and reflection and serialization options. Only
 * MemberAccessFlags and PreserveReferencesMode carry [Flags], so only their combined values print
 * as comma-joined names.
 */
using System;

namespace App.Codec
{
    [Flags]
    internal enum MemberAccessFlags : int
    {
        /// <summary>
        /// Default is Access | Assign | InstantiatedWithFixedConstructorSignature, since 1 + 2 + 4
        /// = 7; bit 8, InstantiatedNoFixedConstructorSignature, is not included.
        /// </summary>
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }

    /// <summary>
    /// Each value is a different single bit (2^0, 2^10, 2^20, 2^30 and 2^8), though the enum is not
    /// marked [Flags].
    /// </summary>
    internal enum DeviceCommand : int
    {
        GetDeviceConfiguration = 1,
        GetDeviceInputStatus = 1024,
        SetDeviceOutputStatus = 1048576,
        SetLEDPWMduty = 1073741824,
        ReadLightSensor = 256,
    }

    internal enum OperationResult : int
    {
        Success = 0,
        Failed = 1,
        NotASerial = 2,
    }

    internal enum AxisOptions : int
    {
        aoENABLED = 1,
        aoINVERTED = 2,
        aoINTERNAL_PLANNER = 4,
        aoPOSITION_MODE = 8,
        aoINVERTED_HOME = 16,
        aoSOFT_LIMIT_ENABLED = 32,
        aoENABLED_MASKED = 128,
    }

    [Flags]
    public enum PreserveReferencesMode : int
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        /// <summary>
        /// All is Objects | Arrays (1 + 2 = 3); Auto is a separate bit, so All does not include it.
        /// </summary>
        All = 3,
        Auto = 4,
    }

    internal enum MotorPwmFrequency : byte
    {
        MOTOR_PWM_FREQUENCY_20 = 0,
        MOTOR_PWM_FREQUENCY_5 = 1,
    }

    internal enum PlatformKind : int
    {
        Unknown = 0,
        Windows = 1,
        Linux = 2,
        Darwin = 3,
        FreeBSD = 4,
    }

    internal enum ZipHostSystem : byte
    {
        Windows = 0,
        Unix = 3,
    }

    internal enum ParseStatus : int
    {
        NeedMoreData = 0,
        Done = 1,
        Invalid = 2,
        DataTooBig = 3,
    }

    internal enum RequestState : int
    {
        Pending = 0,
        Completed = 1,
        Error = 2,
        TimedOut = 3,
        Cancelled = 4,
        Stall = 5,
        NoDevice = 6,
        Overflow = 7,
    }

    public enum ConstructorPolicy : int
    {
        Default = 0,
        AllowNonPublicDefaultConstructor = 1,
    }

    internal enum AudioRoute : int
    {
        None = 0,
        Headset = 1,
        Speaker = 2,
        VHF1 = 3,
        VHF2 = 4,
    }

    internal enum ZipVersionNeeded : ushort
    {
        /// <summary>
        /// ExplicitDirectory and Deflate share the value 20, so a stored 20 cannot tell them apart
        /// and ToString may return either name.
        /// </summary>
        Default = 10,
        ExplicitDirectory = 20,
        Deflate = 20,
        Deflate64 = 21,
        Zip64 = 45,
    }
}
