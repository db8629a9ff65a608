/*
 * Defines a 22-byte drive control block with an explicit byte layout: a header at offset 0, then
 * sixteen boolean command bits, one per byte, at offsets 6 through 21.
 */
using System;
using System.Runtime.InteropServices;

namespace Annotations
{
  /// <summary>
  /// Size = 22 fixes the total length; with explicit offsets, nothing is reordered or padded
  /// between fields.
  /// </summary>
  [Serializable]
  [StructLayout(LayoutKind.Explicit, Size = 22)]
  public struct ControlWord
  {
    /// <summary>
    /// Only bytes 0 to 5 are left for the header, so if DriveHeader is larger than 6 bytes, its
    /// tail overlaps Switch_On and the fields after it.
    /// </summary>
    [FieldOffset(0)]
    private DriveHeader head;
    /// <summary>
    /// U1 marshals each bool as a single byte instead of the default four-byte Win32 BOOL, which is
    /// what keeps the flags one byte apart.
    /// </summary>
    [FieldOffset(6)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Switch_On;
    [FieldOffset(7)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Enable_Voltage;
    [FieldOffset(8)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Quick_Stop;
    [FieldOffset(9)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Enable_operation;
    [FieldOffset(10)]
    [MarshalAs(UnmanagedType.U1)]
    public bool New_Setpoint;
    [FieldOffset(11)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Change_Set_Imediatly;
    [FieldOffset(12)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Abs_Rel;
    [FieldOffset(13)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Fault_Reset;
    [FieldOffset(14)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Stop;
    [FieldOffset(15)]
    [MarshalAs(UnmanagedType.U1)]
    public bool reserved_1;
    [FieldOffset(16)]
    [MarshalAs(UnmanagedType.U1)]
    public bool reserved_2;
    [FieldOffset(17)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Manufacturer_Specific_1;
    [FieldOffset(18)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Manufacturer_Specific_2;
    [FieldOffset(19)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Manufacturer_Specific_3;
    [FieldOffset(20)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Manufacturer_Specific_4;
    [FieldOffset(21)]
    [MarshalAs(UnmanagedType.U1)]
    public bool Manufacturer_Specific_5;
  }
}
