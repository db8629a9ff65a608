/*
 * Extends the observable store with lookups that signal success through a bool return and an out
 * value.
 */
using System;
using System.Collections.Generic;

namespace AircraftSystems
{
    internal interface IFindableStore<T0> : IObservableStore<T0>, IErrorSink
    {
        bool TryFind(Predicate<T0> match, out T0 result);
 
        bool TryGetAll(out IList<T0> items);
    }
}
