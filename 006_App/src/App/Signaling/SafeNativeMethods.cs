/*
 * Two read-only structs each pair a start and end offset with an integer tag; PlatformSegmentRange
 * sets its tag from the process pointer size and adds a zeroed pointer-sized field.
 */
using System;

namespace App.Signaling;

internal struct PlatformSegmentRange
{
    private readonly int _tag;  // must be first
    private readonly int _start;  // must be second byte offset 4
    private readonly int _end; // must be third
    private readonly IntPtr _reserved;   // must be fourth

    public int Tag           => _tag;
    public int Start           => _start;
    public int End          => _end;
    public IntPtr Reserved    => _reserved;

    public PlatformSegmentRange(int start, int end)
    {
        // IntPtr.Size is 4 in a 32-bit process, giving tag 1; a 64-bit process gets tag 4.
        _tag = IntPtr.Size == 4 ? 1 : 4;
        _start = start;
        _end = end;
        _reserved = IntPtr.Zero;
    }
}

internal struct SegmentRange
{
    private readonly int _tag;
    private readonly int _start;
    private readonly int _end;
    public SegmentRange(int start, int end)
    {
        // This constructor sets tag 2; a default instance keeps tag 0.
        _tag = 2;
        _start = start;
        _end = end;
    }
    public int Tag => _tag;
    public int Start => _start;
    public int End => _end;
}
