/*
 * Extends BinaryReader over a caller-supplied stream, with a byte buffer field and private helpers
 * that raise end-of-stream and closed-stream exceptions.
 */
namespace FlightSimInterop;

using System;
using System.IO;
using System.Runtime.CompilerServices;

internal class AsyncBinaryReader : BinaryReader
{
    private byte[] buffer;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public AsyncBinaryReader(Stream stream)
    : base(stream)
    {
    }

    /// <summary>
    /// NoInlining keeps each throw out of any caller's inlined code.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ThrowEndOfStream()
    {
        throw new EndOfStreamException("Unable to read beyond the end of the stream.");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ThrowClosed()
    {
        throw new ObjectDisposedException("Cannot access a closed file.");
    }
}
