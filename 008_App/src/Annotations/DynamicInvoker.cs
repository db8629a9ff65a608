/*
 * Delegate type that calls into a target with any number of arguments and returns a TResult.
 */
namespace Annotations 
    {
    internal delegate TResult DynamicInvoker<TTarget, TResult>(TTarget target, params object[] args);
    }
