/*
 * Packed to 7 bytes: three 16-bit values then one mode byte, no padding.
 */
namespace FlightSimBridge;

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct DeviceTelemetry
{
  public ushort Current;
  public ushort Target;
  public ushort Limit;
  public byte Mode;
}
