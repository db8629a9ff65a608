/*
 * Pack = 1 keeps it at seven bytes: three ushorts and one byte with no padding.
 */
using System.Runtime.InteropServices;


namespace App.Diagnostics {
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PackedHeader {
public ushort VersionNeeded;
public ushort BitFlags;
public ushort CompressionMethod;
public byte ExtraFlag;
}}
