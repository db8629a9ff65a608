/*
 * Declares two execution-context flag bits, a byte-packed timestamp record and a device descriptor
 * record. None of these types has behaviour; they only carry values. The timestamp splits the same
 * instant two ways: as seconds plus nanoseconds, and as calendar fields from year down to second.
 * A sequence number, source and flag byte travel with it. The device record pairs identity fields
 * with attach/open state, firmware version, port and I/O counts.
 */
using System;
using System.Runtime.InteropServices;


using System.Runtime.CompilerServices;



using System.CodeDom.Compiler;

using System.ServiceModel;

using System.Collections.Concurrent;

[Flags]
internal enum ExecutionContextFlags
{
    None = 0,
    /// <summary>
    /// Binary literals keep the bits distinct, so both flags together are 0b11, which is 3.
    /// </summary>
    UseSchedulingContext = 0b01,
    FlowExecutionContext = 0b10
}

/// <summary>
/// Pack = 1 removes padding, so the layout is 4 uints (16 bytes) + 3 ushorts (6) + 4 bytes (4) = 26
/// bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct TimeStampRecord
{
    public uint Seconds;

    public uint Nanoseconds;

    public uint Sequence;

    public uint Source;

    public ushort Year;

    public ushort DayOfYear;

    public ushort Milliseconds;

    public byte Hour;

    public byte Minute;

    public byte Second;

    public byte Flags;
}

internal struct DeviceRecord
{
    public int DeviceIndex;

    public int VendorId;

    public int ProductId;

    public byte PortNumber;

    public string Name;

    public string Manufacturer;

    public string SerialNumber;

    public bool IsAttached;

    public bool IsOpen;

    public byte DeviceType;

    public byte FirmwareMajor;

    public byte FirmwareMinor;

    public byte[] Reserved;

    public byte InputCount;

    public byte OutputCount;

    public bool IsSupported;
}
