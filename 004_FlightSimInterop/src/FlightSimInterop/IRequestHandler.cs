/*
 * Asynchronous, cancellable handler for a request whose RequestBase type fixes the response type.
 */
using System.Threading;
using System.Threading.Tasks;

namespace FlightSimInterop
{
    /// <summary>
    /// The in modifier makes the handler contravariant in its request type.
    /// </summary>
    internal interface IRequestHandler<in TRequest, TResponse>
        where TRequest : RequestBase<TResponse>
    {
        Task<TResponse> HandleAsync(TRequest request, CancellationToken cancellationToken);
    }
}
