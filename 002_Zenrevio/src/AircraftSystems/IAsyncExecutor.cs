/*
 * Runs a task-producing action for a context and a cancellation token; the action and the call
 * share the result type TResult.
 */
namespace AircraftSystems {
    internal interface IAsyncExecutor<in TContext, TResult> {
        System.Threading.Tasks.Task<TResult> ExecuteAsync(TContext context, System.Threading.CancellationToken cancellationToken, System.Func<System.Threading.Tasks.Task<TResult>> action);
    }
}
