namespace FlightSimBridge
{
    using System;

    /// <summary>
    /// Represents a function
    /// </summary>
    /// <param name="args">The args.</param>
    /// <returns>Result of the function.</returns>
    internal delegate object VariadicCallback<T>(params Object[] args);
}
