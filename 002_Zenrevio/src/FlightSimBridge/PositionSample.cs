/*
 * Packed to 20 bytes: three floats, a frame number and a color.
 */
namespace FlightSimBridge;

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PositionSample
{
  public float X;
  public float Y;
  public float Z;
  public int Frame;
  public uint Color;
}
