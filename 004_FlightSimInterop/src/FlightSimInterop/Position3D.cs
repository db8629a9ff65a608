/*
 * Three packed doubles X, Y and Z, laid out in order without padding.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop {
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal struct Position3D {
    public double X;
    public double Y;
    public double Z;
  }
}
