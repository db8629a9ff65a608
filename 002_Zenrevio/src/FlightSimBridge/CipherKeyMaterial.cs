/*
 * Fixed-size cipher material that marshals inline as a 32-byte key followed by an 8-byte
 * initialization vector.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge;

internal struct CipherKeyMaterial
{
  [MarshalAs( UnmanagedType.ByValArray, SizeConst = 32 )]
  public byte[] Key;

  [MarshalAs( UnmanagedType.ByValArray, SizeConst = 8 )]
  public byte[] InitVector;
}
