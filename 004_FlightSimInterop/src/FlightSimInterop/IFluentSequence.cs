/*
 * Enumerable sequence; Copy, Pop and Append return sequences so calls chain, and Peek returns an
 * item.
 */
namespace FlightSimInterop
{
    using System.Collections.Generic;

    internal interface IFluentSequence<T0> : IEnumerable<T0>
    {
        IFluentSequence<T0> Copy();
        IFluentSequence<T0> Pop();
        IFluentSequence<T0> Append(T0 item);
        T0 Peek();
    }
}
