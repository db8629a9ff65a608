/*
 * Async step contract receiving input, a cancellation token, and a next delegate producing a
 * result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Dispatch
{
    internal interface IAsyncExecutor<in TInput, TResult>
    {
        Task<TResult> ExecuteAsync(TInput input,
            CancellationToken cancellationToken,
            Func<Task<TResult>> next);
    }
}
