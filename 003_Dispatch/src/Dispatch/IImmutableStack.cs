/*
 * A stack whose Push, Pop and Clear return a stack; Peek reads the top.
 */
using System.Collections;
using System.Collections.Generic;

namespace Dispatch
{
    internal interface IImmutableStack<T> : IEnumerable<T>, IEnumerable
    {
        IImmutableStack<T> Clear();
        IImmutableStack<T> Push(T value);
        IImmutableStack<T> Pop();
        T Peek();
    }
}
