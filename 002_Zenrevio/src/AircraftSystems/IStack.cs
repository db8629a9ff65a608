/*
 * Stack contract in which Push, Reverse and Clear return an IStack while Pop returns the element
 * itself.
 */
namespace AircraftSystems
{
    using System.Collections;
    using System.Collections.Generic;

    internal interface IStack<T0> : IEnumerable<T0>, IEnumerable
    {
        IStack<T0> Reverse();
        T0 Pop();
        IStack<T0> Push(T0 p0);
        IStack<T0> Clear();
    }
}
