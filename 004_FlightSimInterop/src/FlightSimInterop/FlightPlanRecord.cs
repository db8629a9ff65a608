/*
 * Flight plan record marshalled with Pack = 1, so field order and sizes fix the native layout with
 * no padding between fields.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimInterop {
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal struct FlightPlanRecord {
    public uint Id;
    public Guid Identifier;
    /// <summary>
    /// Each string field is an inline 260-character buffer, so at most 259 characters plus a
    /// terminator survive marshalling.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
    public string Title;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
    public string Description;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
    public string Origin;
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
    public string Destination;
    public double Latitude;
    public double Longitude;
    public uint Altitude;
  }
}
