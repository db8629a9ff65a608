/*
 * Adapts an existing BinaryReader into an AsyncBinaryReader that shares its BaseStream; closing or
 * disposing the wrapper is forwarded to the original reader.
 */
namespace FlightSimInterop;

using System;
using System.IO;
using System.Runtime.CompilerServices;

internal sealed class WrappedBinaryReader : AsyncBinaryReader
{
    private readonly BinaryReader inner;

    /// <summary>
    /// A null reader throws when BaseStream is read, before inner is set.
    /// </summary>
    public WrappedBinaryReader(BinaryReader reader)
    : base(reader.BaseStream)
    {
        this.inner = reader;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Close()
    {
        this.inner.Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
        ((IDisposable)this.inner).Dispose();
    }
}
