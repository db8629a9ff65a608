/*
 * Enumerable sequence with chainable Clear, Append and Sort, each returning the sequence, plus
 * Last.
 */
namespace FlightSimBridge
{
    internal interface IFluentSequence<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable
    {
        IFluentSequence<T> Clear();

        IFluentSequence<T> Append(T a);

        IFluentSequence<T> Sort();

        T Last();
    }
}
