/*
 * Declares the enumerations shared by the rest of the namespace, each a fixed set of named integer
 * constants. Two kinds appear: plain value sets, where one member is chosen, and [Flags] sets
 * whose members are distinct powers of two, so several can be combined in one value with |.
 * Several sets give 0 no name or give one value two names, which matters when a field is left at
 * its default or a value is turned into text.
 */
using System;

namespace Aircraft_Systems
{
    internal enum TargetArchitecture
    {
        X86 = 0,
        X64 = 1,
        Arm = 2,
        Arm64 = 3
    }

    /// <summary>
    /// Backed by byte, so each value takes one byte when stored or marshaled.
    /// </summary>
    internal enum SerialMode : byte
    {
        SERIAL_MODE_USB_DUAL_PORT = 0,
        SERIAL_MODE_USB_CHAINED = 1,
        SERIAL_MODE_UART_DETECT_BAUD_RATE = 2,
        SERIAL_MODE_UART_FIXED_BAUD_RATE = 3
    }

    /// <summary>
    /// Bits combine freely: TERRAIN_CAST | TERRAIN_RECEIVE is 64 + 128 = 192, and a test such as
    /// (value &amp; TERRAIN_RECEIVE) != 0 picks one bit out; no member is 0.
    /// </summary>
    [Flags]
    internal enum CastingFlags
    {
        INTERIOR_CAST = 1,
        INTERIOR_RECEIVE = 2,
        EXTERIOR_CAST = 4,
        EXTERIOR_RECEIVE = 8,
        SIMOBJECTS_CAST = 16,
        SIMOBJECTS_RECEIVE = 32,
        TERRAIN_CAST = 64,
        TERRAIN_RECEIVE = 128,
        VEGETATION_CAST = 256,
        VEGETATION_RECEIVE = 512,
        BUILDINGS_CAST = 1024,
        BUILDINGS_RECEIVE = 2048,
        CLOUDS_CAST = 4096,
        PARTICLES_CAST = 8192
    }

    internal enum JitCompilerKind
    {
        Default = 0,
        LegacyJit = 1,
        RyuJit = 2,
        Llvm = 3
    }

    internal enum ConfigSource
    {
        None = 0,
        ToFile = 1,
        ToRegistry = 2,
        FromAssembly = 3
    }

    public enum ValueFormat
    {
        String = 0,
        Symbol = 1,
        DefaultValue = 2
    }

    /// <summary>
    /// CREATE | DESTROY gives 3; no member is 0, so an unset field reads as an unnamed empty set.
    /// </summary>
    [Flags]
    internal enum ObjectEvents
    {
        CREATE = 1,
        DESTROY = 2,
        SIMULATE = 4,
        LOCATION_CHANGED = 8,
        EVENT = 16
    }

    /// <summary>
    /// Each name carries its own number as a negative value, running without gaps from -102 to -81.
    /// </summary>
    internal enum ErrorCode
    {
        Error102 = -102,
        Error101 = -101,
        Error100 = -100,
        Error99 = -99,
        Error98 = -98,
        Error97 = -97,
        Error96 = -96,
        Error95 = -95,
        Error94 = -94,
        Error93 = -93,
        Error92 = -92,
        Error91 = -91,
        Error90 = -90,
        Error89 = -89,
        Error88 = -88,
        Error87 = -87,
        Error86 = -86,
        Error85 = -85,
        Error84 = -84,
        Error83 = -83,
        Error82 = -82,
        Error81 = -81
    }

    public enum ErrorHandling
    {
        Ignore = 0,
        Error = 1
    }

    [Flags]
    internal enum MasterFlags
    {
        MASTER = 1
    }

    internal enum TestStatus
    {
        PENDING = 0,
        PASSED = 1,
        FAILED = 2
    }

    /// <summary>
    /// FAILED is 0, so a default TestResult reads as a failure.
    /// </summary>
    internal enum TestResult
    {
        FAILED = 0,
        CRASHED = 1,
        SUCCEEDED = 2
    }

    internal enum CameraColorize
    {
        SIMCONNECT_CAMERA_COLORIZE_NORMAL = 0,
        SIMCONNECT_CAMERA_COLORIZE_GRAYSCALE = 1,
        SIMCONNECT_CAMERA_COLORIZE_GREENSCALE = 2,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_HOT = 3,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_HOT = 4,
        SIMCONNECT_CAMERA_COLORIZE_BLACK_GREEN_HOT = 5,
        SIMCONNECT_CAMERA_COLORIZE_WHITE_GREEN_HOT = 6
    }

    internal enum LogLevel
    {
        Debug = 0,
        Info = 1,
        Warn = 2,
        Error = 3,
        Fatal = 4
    }

    internal enum SettingsScope
    {
        THEME = 0,
        Rww = 1,
        CUSTOM = 2,
        GLOBAL = 3
    }

    internal enum OperationResult2
    {
        Failed = 0,
        Succeeded = 1
    }

    internal enum AircraftCategory
    {
        USER = 0,
        ALL = 1,
        /// <summary>
        /// ALL and ALL_CRAFT share the value 1, so converting 1 to text may yield either name and
        /// comparisons cannot tell them apart.
        /// </summary>
        ALL_CRAFT = 1,
        AIRCRAFT = 2,
        HELICOPTER = 3,
        BOAT = 4,
        GROUND = 5,
        MISSION = 6,
        MOBILE_SCENERY = 7
    }

    /// <summary>
    /// Numbering starts at 1, so default(StatusLight) is 0 and matches no member, not even None.
    /// </summary>
    internal enum StatusLight
    {
        Green = 1,
        Amber = 2,
        Red = 3,
        None = 4
    }
}
