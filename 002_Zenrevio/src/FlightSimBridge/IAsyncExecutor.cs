/*
 * Contract that runs a request asynchronously, where the request type must be an IAsyncRequest of
 * the same result type.
 */
using System.Threading;
using System.Threading.Tasks;

namespace FlightSimBridge
{
    interface IAsyncExecutor<in TRequest, TResult>
        where TRequest : IAsyncRequest<TResult>
    {
        Task<TResult> ExecuteAsync(TRequest request, CancellationToken cancellationToken);
    }
}
