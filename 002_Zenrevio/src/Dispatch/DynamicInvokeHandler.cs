/*
 * Delegate for invoking on a target with a variable argument list, returning TResult.
 */
namespace Dispatch
{
    delegate TResult DynamicInvokeHandler<TTarget, TResult>(TTarget target, params object[] args);
}
