/*
 * Packed surface report whose fields marshal in declared order without padding; reordering or
 * resizing any field changes the native layout.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop {
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal struct SurfaceReport {
    public SurfaceKind Header;
    public uint Latitude;
    public uint Longitude;
    public int Altitude;
    public ParkingKind Coordinates;
    public ParkingType Dimensions;
    public uint Heading;
    public SurfaceProperties Properties;
    public SurfaceStatus Status;
    public SurfaceType Surface;
  }
}
