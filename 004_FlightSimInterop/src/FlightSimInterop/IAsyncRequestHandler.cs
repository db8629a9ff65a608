/*
 * Contract for an asynchronous handler. The constraint ties each request type to its result type,
 * and the in modifier makes TRequest contravariant.
 */
namespace FlightSimInterop
{
    using System.Threading;
    using System.Threading.Tasks;

    internal interface IAsyncRequestHandler<in TRequest, TResult> where TRequest: IProcessingUnit<TResult>
    {
        Task<TResult> HandleAsync(TRequest request, CancellationToken cancellationToken);
    }
}
