/*
 * Declares a stack whose Push and Pop return a new IImmutableStack, so callers must keep the
 * result; Peek reads the top.
 */
using System.Collections.Generic;

namespace DictionaryViews
{
    internal interface IImmutableStack<T> : IEnumerable<T>, System.Collections.IEnumerable
    {
        IImmutableStack<T> Clone();
        T Peek();
        IImmutableStack<T> Push(T value);
        IImmutableStack<T> Pop();
    }
}
