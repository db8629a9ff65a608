/*
 * Packed record of a header followed by a one-character inline string field.
 */
namespace FlightSimBridge;

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct NameRecord
{
  public _Dv1AlbVq0Cabaw40VBZeE2Uva8T Header;

  [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 0x1 )]
  [FieldLabel]
  public string Code;
}
