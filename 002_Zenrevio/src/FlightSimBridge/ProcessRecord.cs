/*
 * Packed sequential record (Pack = 1, so no padding between fields) that holds identity, size,
 * version, priority, state, category, flags, owner, limits and timestamp.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct ProcessRecord {
  public ParkingMode Identity;

  public uint Size;

  public uint Version;

  public int Priority;

  public ParkingType2 State;

  public ParkingType Category;

  public uint Flags;

  public OwnerInfo Owner;

  public SelectorPosition Limits;

  public SurfaceType Timestamp;
}
