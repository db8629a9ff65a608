/*
 * Declares an async handler whose constraint ties each request type to its TResult.
 */
using System.Threading.Tasks;

namespace DictionaryViews
{
    internal interface IAsyncHandler<in TRequest, TResult> where TRequest : _fKsuG8oCFlqsfpdUOb6QzDvrUVC<TResult>
    {
        Task<TResult> HandleAsync(TRequest request, System.Threading.CancellationToken cancellationToken);
    }
}
