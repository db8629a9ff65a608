/*
 * Stack whose Push, Pop and Clear return an IImmutableStack, while Peek returns the top element.
 */
using System.Collections;
using System.Collections.Generic;

namespace Annotations
{
    internal interface IImmutableStack<T0> : IEnumerable<T0>, IEnumerable
    {
        IImmutableStack<T0> Clear();
        IImmutableStack<T0> Push(T0 p0);
        IImmutableStack<T0> Pop();
        T0 Peek();
    }
}
