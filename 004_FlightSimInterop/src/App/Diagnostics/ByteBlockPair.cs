/*
 * Marshals as two inline 8-byte blocks, one after the other, sixteen bytes in all.
 */
using System.Runtime.InteropServices;

namespace App.Diagnostics {
internal struct ByteBlockPair {
[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] FirstBlock;
[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] SecondBlock; }}
