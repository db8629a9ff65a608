/*
 * Marshaled record with an inline 250-byte data block and a 4-byte signature, followed by width,
 * height, depth and stride.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge;

internal struct PacketRecord {
  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 250)]
  public byte[] Data;

  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
  public byte[] Signature;

  public ushort Width;

  public ushort Height;

  public byte Depth;

  public ushort Stride;
}
