/*
 * Packed record: a fixed 64-character inline name buffer directly followed by a serial number.
 */
namespace FlightSimBridge;

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct DeviceNameRecord
{
  [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 0x40 )]
  public string DeviceName;

  public uint Serial;
}
