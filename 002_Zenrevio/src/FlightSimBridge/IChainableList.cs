using System.Collections.Generic;

namespace FlightSimBridge
{
    /// <summary>
    /// Enumerable list contract whose Clone, Append and WithoutLast each return an IChainableList,
    /// so calls can be chained; Last returns the final item.
    /// </summary>
    interface IChainableList<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable
    {
        IChainableList<T> Clone();

        T Last();

        IChainableList<T> Append(T item);

        IChainableList<T> WithoutLast();
    }
}
