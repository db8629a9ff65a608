/*
 * Async handler contract; the constraint ties each request type to the response type its handler
 * must produce.
 */
using System.Threading;
using System.Threading.Tasks;

namespace AircraftSystems
{
    internal interface IAsyncRequestHandler<in TRequest, TResponse> where TRequest : IRequestBase<TResponse>
    {
        Task<TResponse> HandleAsync(TRequest request, CancellationToken cancellationToken);
    }
}
