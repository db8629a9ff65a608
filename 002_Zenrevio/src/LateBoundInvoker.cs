/// <summary>
/// Delegate shape calling a target with variadic arguments, returning TResult.
/// </summary>
delegate TResult LateBoundInvoker<TTarget, TResult>(TTarget target, params object[] args);
