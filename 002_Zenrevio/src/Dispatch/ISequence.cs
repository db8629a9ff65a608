/*
 * Enumerable sequence whose Clone, Append and Reverse return an ISequence, so calls can be
 * chained.
 */
using System.Collections.Generic;

namespace Dispatch
{
    interface ISequence<T> : IEnumerable<T>
    {
        ISequence<T> Clone();
        ISequence<T> Append(T item);
        ISequence<T> Reverse();
        T Last();
    }
}
