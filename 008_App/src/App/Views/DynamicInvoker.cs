/*
 * Delegate that runs an operation on a target with any number of untyped arguments and returns
 * TResult.
 */
namespace App.Views
{
    internal delegate TResult DynamicInvoker<TTarget, TResult>(
               TTarget target,
               params object[] args
           );
}
