/*
 * Fixed-size packet buffer for marshaling, made of three single-byte fields, an 8-byte key, a
 * 16-byte header and seven 128-byte segments, for 923 bytes of fields (3 + 8 + 16 + 7 × 128).
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge;

internal struct PacketBuffer {
  public byte Kind;

  public byte Version;

  public byte Status;

  /// <summary>
  /// Each ByValArray field is marshaled inline at its SizeConst length, so its managed array should
  /// be allocated at exactly that size.
  /// </summary>
  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
  public byte[] Key;

  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
  public byte[] Header;

  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
  public byte[] Segment1;

  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
  public byte[] Segment2;

  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
  public byte[] Segment3;

  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
  public byte[] Segment4;

  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
  public byte[] Segment5;

  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
  public byte[] Segment6;

  [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
  public byte[] Segment7;
}
