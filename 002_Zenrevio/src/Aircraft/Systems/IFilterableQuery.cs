/*
 * Query binder with Try-style lookups that either find the first match for a predicate or return
 * every item as a list, each reporting success as a bool.
 */
using System;
using System.Collections.Generic;

namespace Aircraft_Systems
{
    interface IFilterableQuery<T>
        : IQueryBinder<T>,
          IBindingContext
    {
        bool TryFind(
            Predicate<T> predicate,
            out T result);

        bool TryGetAll(
            out IList<T> items);
    }
}
