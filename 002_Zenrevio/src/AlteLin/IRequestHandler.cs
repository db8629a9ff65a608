/*
 * Async handler returning a Task of the response type that its request type declares, and taking a
 * cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace AlteLin
{
    interface IRequestHandler<in TRequest, TResponse> where TRequest : IRequest<TResponse>
    {
        Task<TResponse> HandleAsync(TRequest request, CancellationToken cancellationToken);
    }
}
