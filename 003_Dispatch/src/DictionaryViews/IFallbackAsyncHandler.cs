/*
 * Declares an async handler that receives the next step as a delegate, so it can answer itself or
 * await next() to pass the request on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DictionaryViews
{
    internal interface IFallbackAsyncHandler<in TRequest, TResult>
    {
        System.Threading.Tasks.Task<TResult> HandleAsync(TRequest request, System.Threading.CancellationToken cancellationToken, Func<System.Threading.Tasks.Task<TResult>> next);
    }
}
