/*
 * Extends BinaryWriter over a caller-supplied stream and adds an awaitable flush that forwards to
 * that stream's own asynchronous flush.
 */
namespace FlightSimInterop;

using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

internal class AsyncBinaryWriter : BinaryWriter
{
    private static readonly byte[] SmallByteValues = new byte[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18};

    private byte[] buffer;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public AsyncBinaryWriter(Stream stream)
    : base(stream)
    {
    }

    /// <summary>
    /// Returns the stream's task without awaiting it, so cancellation and failures surface only
    /// when the caller awaits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Task FlushAsync(CancellationToken cancellationToken)
    {
        return this.OutStream.FlushAsync(cancellationToken);
    }
}
