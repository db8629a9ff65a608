/*
 * Adapts an existing BinaryWriter into an AsyncBinaryWriter that writes to the same BaseStream,
 * forwarding Close and Dispose to the original writer.
 */
namespace FlightSimInterop;

using System.IO;
using System.Runtime.CompilerServices;

internal class WrappedBinaryWriter : AsyncBinaryWriter
{
    private readonly BinaryWriter inner;

    /// <summary>
    /// A null writer throws while BaseStream is read for the base constructor.
    /// </summary>
    public WrappedBinaryWriter(BinaryWriter writer)
    : base(writer.BaseStream)
    {
        this.inner = writer;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Close()
    {
        this.inner.Close();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
        this.inner.Dispose();
    }
}
