namespace FlightSimBridge
{
    using System;

    /// <summary>
    /// Lookups report success through the return value, so callers must check it before using the
    /// out item.
    /// </summary>
    interface IFindableCollection<T> : IMessageSource<T>, IErrorAwareRunner
    {
        /// <summary>
        /// Attempts to find an item matching the specified predicate.
        /// </summary>
        /// <param name="p">
        /// The predicate.
        /// </param>
        /// <param name="item">
        /// On return, the found item.
        /// </param>
        /// <returns>
        /// True if the item was found, false otherwise.
        /// </returns>
        bool TryFindFirst(Predicate<T> p, out T item);

        /// <summary>
        /// Attempts to get all items.
        /// </summary>
        /// <param name="items">
        /// On return, the found items.
        /// </param>
        /// <returns>
        /// True if any items were found, false otherwise.
        /// </returns>
        bool TryGetAll(out System.Collections.Generic.IList<T> items);
    }
}
