/*
 * Three packed doubles laid out back to back, 24 bytes in total.
 */
namespace FlightSimBridge;

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct DoubleVector3
{
  public double X;

  public double Y;

  public double Z;
}
