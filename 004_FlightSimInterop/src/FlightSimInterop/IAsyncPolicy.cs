/*
 * Runs a Task-returning action with a context and a cancellation token; T is contravariant.
 */
namespace FlightSimInterop
{
    internal interface IAsyncPolicy<in T, TResult>
    {
        System.Threading.Tasks.Task<TResult> ExecuteAsync(T context,
            System.Threading.CancellationToken cancellationToken, System.Func<System.Threading.Tasks.Task<TResult>> action);
    }
}
