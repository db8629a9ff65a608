/*
 * Contract for running a request asynchronously under a policy, taking a fallback delegate that
 * also yields a TResult task.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace FlightSimBridge
{
    interface IAsyncExecutionPolicy<in TRequest, TResult>
    {
        Task<TResult> ExecuteWithFallbackAsync(TRequest request, CancellationToken cancellationToken, Func<Task<TResult>> fallback);
    }
}
