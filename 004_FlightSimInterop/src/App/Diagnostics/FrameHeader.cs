/*
 * Two type bytes followed by inline arrays of 7, 10 and 6 bytes, which marshal as 25 bytes with no
 * padding.
 */
using System.Runtime.InteropServices;

namespace App.Diagnostics {

internal struct FrameHeader {
public byte FrameType;
public byte FrameSubtype;
[MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] SegmentA;
[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] SegmentB;
[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] SegmentC;


}}
