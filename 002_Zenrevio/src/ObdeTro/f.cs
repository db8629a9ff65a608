/*
 * Declares shared data shapes with no executable logic: enums and flag sets, structs with fixed
 * native layouts for marshalling, a callback delegate, and interfaces for retrying, reporting, XML
 * persistence, value conversion and hardware access. Nothing here calls anything else, so no call
 * order applies.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace System
{
    internal enum ExceptionArgument
    {
        task,
        source,
        state,
    }
}

public delegate void DataCallback(IBinaryRecord pData, uint cbData);

internal enum TestStatus
{
    PENDING,
    PASSED,
    FAILED,
}

/// <summary>
/// The explicit layout gives 11 bytes. Eight flags sit at offsets 0–7, resByte at 8, and resWord
/// fills 9–10. U1 makes each bool one byte instead of the default four-byte Win32 BOOL, which would
/// break these offsets.
/// </summary>
[Serializable, StructLayout(LayoutKind.Explicit, Size=11)]
public struct ControlFlags
{
    [FieldOffset(0), MarshalAs(UnmanagedType.U1)]
    public bool StartSystem;
    [FieldOffset(1), MarshalAs(UnmanagedType.U1)]
    public bool SetMainReference;
    [FieldOffset(2), MarshalAs(UnmanagedType.U1)]
    public bool SetTrimReference_Plus;
    [FieldOffset(3), MarshalAs(UnmanagedType.U1)]
    public bool SetTrimReference_Min;
    [FieldOffset(4), MarshalAs(UnmanagedType.U1)]
    public bool Reset_Trim;
    [FieldOffset(5), MarshalAs(UnmanagedType.U1)]
    public bool Shocking;
    [FieldOffset(6), MarshalAs(UnmanagedType.U1)]
    public bool Reset_Drive;
    [FieldOffset(7), MarshalAs(UnmanagedType.U1)]
    public bool AutoPilotOn;
    [FieldOffset(8)]
    public byte resByte;
    [FieldOffset(9)]
    public short resWord;
}

public enum OnOffState
{
    OFF,
    ON,
}

public enum DateFormat
{
    IsoDateFormat,
    MicrosoftDateFormat,
}

/// <summary>
/// Several names share a value: None and Level0 are both 0, and Default and Level6 are both 6. Code
/// that formats or compares the value cannot tell these names apart.
/// </summary>
internal enum CompressionLevel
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
    Level9 = 9,
}

internal enum ExistingFileAction
{
    Throw,
    OverwriteSilently,
    DoNotOverwrite,
    InvokeExtractProgressEvent,
}

public enum LineStyle
{
    Solid,
    Dash,
    Dot,
    DashDot,
    DashDotDot,
    Custom,
}

public enum ItemFilterMode
{
    Include,
    Ignore,
}

/// <summary>
/// IGNORE_WAVES and TERRAIN_AVG are the same bit, 524288. Setting either one sets both, and a flag
/// test reports both as present.
/// </summary>
[Flags]
internal enum TerrainFlags
{
    TERRAIN = 65536,
    PLATFORMS = 131072,
    BATHYMETRY = 262144,
    IGNORE_WAVES = 524288,
    TERRAIN_AVG = 524288,
}

internal enum HostPlatform
{
    Unknown = 0,
    Windows = 1,
    Linux = 2,
    Darwin = 3,
    FreeBSD = 4,
}

/// <summary>
/// AllFlags, 127, is the OR of the seven single-bit members 1 through 64.
/// </summary>
[Flags]
internal enum OptionFlags
{
    NoFlags = 0,
    FlagOne = 1,
    FlagTwo = 2,
    FlagFour = 4,
    FlagEight = 8,
    FlagSixteen = 16,
    FlagThirtyTwo = 32,
    FlagSixtyFour = 64,
    AllFlags = 127,
}

/// <summary>
/// Pack=1 removes padding, so the struct is exactly 2+2+2+1+1 = 8 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1)]
internal struct PackedRecord
{
    public ushort Code;
    public short FirstValue;
    public short SecondValue;
    public byte FirstByte;
    public byte SecondByte;
}

[Flags]
public enum ItemChangeFlags
{
    DEFAULT = 0,
    CHANGED = 1,
    TAGGED = 2,
}

/// <summary>
/// TContext is contravariant, so a handler for a base context type can be used where a derived
/// context type is expected.
/// </summary>
internal interface IRetryHandler<in TContext, TResult>
{
    Task<TResult> ExecuteWithRetry(TContext context, CancellationToken cancellationToken, Func<Task<TResult>> action);
}

/// <summary>
/// When marshalled, Payload is written inline as 8 bytes after the three single bytes, giving an
/// 11-byte native block.
/// </summary>
internal struct ByteBlock
{
    public byte FirstByte;
    public byte SecondByte;
    public byte ThirdByte;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst=8)]
    public byte[] Payload;
}

internal interface IStatusReporter : IReporterBase, IReportChannel
{
    string Report(ReportEntry entry);
}

internal interface IXmlPersistable
{
    string Identifier { get; set; }
    void LoadFromXml(XElement element);
    void SaveToXml(XElement element);
}

internal interface IValueConverter
{
    ConvertedValue Convert(double value);
    ConvertedValue Convert(DateTime value);
}

public interface IHardwareProvider : IPanelView
{
    IEnumerable<CyvoTor.HardwareEntry> GetHardwareEntries();
    void SetHardwareMap(Dictionary<DeviceElement, CyvoTor.HardwareAddress[]> map);
    bool? GetHardwareState(CyvoTor.HardwareAddress address);
    int? ReadValue(CyvoTor.HardwareAddress address, int minimum, int maximum);
    int? ReadIndex(CyvoTor.HardwareAddress address);
    int? FindHardwareIndex(CyvoTor.HardwareAddress address);
    void SetIndicator(CyvoTor.HardwareAddress address, IndicatorSetting setting);
    /// <summary>
    /// SetIndicator is overloaded by the kind of value it receives: a setting object, a state with
    /// a colour, a bool or a double.
    /// </summary>
    void SetIndicator(CyvoTor.HardwareAddress address, CyvoTor.IndicatorState state, BeldaLor.IndicatorColor color);
    void SetIndicator(CyvoTor.HardwareAddress address, bool value);
    void SetIndicator(CyvoTor.HardwareAddress address, double value);
}
