/*
 * Declares contracts for generic collection helpers: a source of an equality comparer, a pool that
 * hands out and takes back arrays, a link between nodes, and a read-only list whose edit methods
 * return a list instead of returning void. Only signatures appear here, so all behaviour belongs
 * to implementers.
 */
using System;
using System.Collections.Generic;


/// <summary>
/// The in modifier makes T contravariant, so an IEqualityProvider&lt;object&gt; can be used where
/// an IEqualityProvider&lt;string&gt; is expected.
/// </summary>
internal interface IEqualityProvider<in T>
{
    IEqualityComparer<T> EqualityComparer { get; }
}

internal interface IBufferProvider<T>
{
    T[] RentBuffer(int minimumLength);

    void ReturnBuffer(T[] buffer);
}

internal interface INodeLink
{
    INodeLink LinkTo(
                INodeLink other
                );
}


internal interface IPersistentList<T> : 
    IEnumerable<T>, System.Collections.IEnumerable, IReadOnlyList<T>, IReadOnlyCollection<T>
{
    IPersistentList<T> AsReadOnly();

    int IndexOfRange(T item, int index, int count, IEqualityComparer<T> comparer);

    int LastIndexOfRange(T item, int index, int count, IEqualityComparer<T> comparer);

    IPersistentList<T> WithoutItem(T item);

    IPersistentList<T> WithoutItems(IEnumerable<T> items);

    IPersistentList<T> WithItemAt(int index, T item);

    IPersistentList<T> WithItemsAt(int index, IEnumerable<T> items);

    IPersistentList<T> WithoutEqual(T item, IEqualityComparer<T> comparer);

    IPersistentList<T> WithoutMatching(Predicate<T> match);

    IPersistentList<T> Without(IEnumerable<T> items, IEqualityComparer<T> comparer);

    IPersistentList<T> Without(int index, int count);

    IPersistentList<T> WithoutRange(int index);

    IPersistentList<T> ReplaceAt(int index, T item);

    IPersistentList<T> ReplaceEqual(T oldValue, T newValue, IEqualityComparer<T> comparer);
}
