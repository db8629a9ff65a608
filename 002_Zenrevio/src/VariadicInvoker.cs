/// <summary>
/// Delegate shape taking variadic object arguments and returning an object.
/// </summary>
delegate object VariadicInvoker<T>(params object[] args);
