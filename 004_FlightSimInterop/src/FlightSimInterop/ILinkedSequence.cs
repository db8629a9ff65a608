/*
 * Enumerable sequence whose Rewind, Append and Tail return sequences so calls chain; Head returns
 * one element.
 */
using System.Collections.Generic;

namespace FlightSimInterop
{
    internal interface ILinkedSequence<T> : IEnumerable<T>, System.Collections.IEnumerable
    {
        ILinkedSequence<T> Rewind();

        T Head();

        ILinkedSequence<T> Append(T p0);

        ILinkedSequence<T> Tail();
    }
}
