/*
 * Enumerable sequence whose Clone, Append and Trim each return a sequence, so calls can be
 * chained.
 */
using System.Collections.Generic;

namespace App.Views
{
    internal interface IChainableSequence<T> : IEnumerable<T>
    {
        IChainableSequence<T> Clone();
        IChainableSequence<T> Append(T item);
        IChainableSequence<T> Trim();
        T Last();
    }
}
