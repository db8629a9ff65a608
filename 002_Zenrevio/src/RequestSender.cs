/*
 * Routes each request to a handler resolved from the DryIoc container passed to the constructor,
 * and returns that handler's HandleAsync task without awaiting it.
 */
using System.Threading.Tasks;

class RequestSender
{
    private readonly DryIoc.IResolver _resolver;

    public RequestSender(DryIoc.IResolver resolver)
    {
        _resolver = resolver;
    }

    public System.Threading.Tasks.Task<TResponse> SendAsync<TRequest, TResponse>(TRequest request, System.Threading.CancellationToken cancellationToken)
        where TRequest : IRequest<TResponse>
    {
        // IfUnresolved.Throw makes a missing handler registration throw here, synchronously,
        // rather than yield null.
        return DryIoc.Resolver.Resolve<IRequestHandler<TRequest, TResponse>>(_resolver, DryIoc.IfUnresolved.Throw).HandleAsync(request, cancellationToken);
    }

    public System.Threading.Tasks.Task SendAsync<TRequest>(TRequest request, System.Threading.CancellationToken cancellationToken)
        where TRequest : IRequest
    {
        // A request with no response uses the handler registered with Unit as its response type.
        return DryIoc.Resolver.Resolve<IRequestHandler<TRequest, Unit>>(_resolver, DryIoc.IfUnresolved.Throw).HandleAsync(request, cancellationToken);
    }
}
