/*
 * Fixed 22-byte image of a drive status record: a private StatusHeader sits in the first six
 * bytes, and sixteen status booleans follow, one byte each, at offsets 6 through 21. Each bool is
 * marshaled as U1, a single byte, because the default four-byte bool marshaling would overrun the
 * explicit offsets of the following fields.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Aviation.Simulation {
  [Serializable]
  [StructLayout(LayoutKind.Explicit, Size = 22, CharSet = CharSet.Ansi)]
  public struct DriveStatus {
    /// <summary>
    /// The header has to fit in bytes 0 to 5, since the first flag starts at offset 6.
    /// </summary>
    [FieldOffset(0)]
    private StatusHeader head;

    [FieldOffset(6)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Ready_to_switch_on;

    [FieldOffset(7)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Switched_on;

    [FieldOffset(8)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Operation_enabled;

    [FieldOffset(9)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Fault;

    [FieldOffset(10)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Voltage_enabled;

    [FieldOffset(11)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Quick_stop;

    [FieldOffset(12)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Switch_on_disabled;

    [FieldOffset(13)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Warning;

    [FieldOffset(14)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Manufacturer_specific;

    [FieldOffset(15)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Remote;

    [FieldOffset(16)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Target_reached;

    [FieldOffset(17)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Internal_Limit_active;

    [FieldOffset(18)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Setpoint_acknowledge;

    [FieldOffset(19)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Following_error;

    [FieldOffset(20)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Manufacturer_Specific_1;

    /// <summary>
    /// This flag fills the last byte of the 22-byte Size, so any further field would need the Size
    /// raised.
    /// </summary>
    [FieldOffset(21)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Manufacturer_Specific_2;
  }
}
