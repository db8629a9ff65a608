/*
 * Extends IReadOnlyDictionary with change operations that each return an IImmutableDictionary
 * rather than void.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System.Collections.Generic;

    internal interface IImmutableDictionary<T0, T1> : IReadOnlyDictionary<T0, T1>,
        IEnumerable<KeyValuePair<T0, T1>>, IReadOnlyCollection<KeyValuePair<T0, T1>>,
        System.Collections.IEnumerable
    {
        /// <summary>
        /// The interface declares no void method that alters the receiver, so after Clear, Add,
        /// SetItem, Remove or the range forms a caller goes on with the returned dictionary.
        /// </summary>
        IImmutableDictionary<T0, T1> Clear();
        IImmutableDictionary<T0, T1> Add(T0 key, T1 value);

        IImmutableDictionary<T0, T1> AddRange(
            IEnumerable<KeyValuePair<T0, T1>> pairs);

        IImmutableDictionary<T0, T1> SetItem(T0 key, T1 value);

        IImmutableDictionary<T0, T1> SetItems(
            IEnumerable<KeyValuePair<T0, T1>> items);

        IImmutableDictionary<T0, T1> RemoveRange(
            IEnumerable<T0> keys);

        IImmutableDictionary<T0, T1> Remove(T0 key);
        /// <summary>
        /// ContainsPair tests a whole key/value pair, where ContainsKey from the base interface
        /// tests only the key.
        /// </summary>
        bool ContainsPair(KeyValuePair<T0, T1> pair);
        bool TryGetKey(T0 equalKey, out T0 actualKey);
    }
}
