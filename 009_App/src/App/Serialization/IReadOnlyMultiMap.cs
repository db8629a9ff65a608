/*
 * Read-only dictionary contract that may hold several values per key, with clone, add, set and
 * remove operations that each return an IReadOnlyMultiMap, so calls can be chained on the result.
 */
using System.Collections.Generic;
namespace App.Serialization
{
    interface IReadOnlyMultiMap<T0,T1>: IReadOnlyDictionary<T0,T1>, IEnumerable<KeyValuePair<T0,T1>>, IReadOnlyCollection<KeyValuePair<T0,T1>>,System.Collections.IEnumerable
    {
        IReadOnlyMultiMap<T0,T1> Clone();
        IReadOnlyMultiMap<T0,T1> Add(T0 key, T1 value);
        IReadOnlyMultiMap<T0,T1> AddRange(IEnumerable<KeyValuePair<T0,T1>> items);
        IReadOnlyMultiMap<T0,T1> Set(T0 key, T1 value);
        IReadOnlyMultiMap<T0,T1> SetRange(IEnumerable<KeyValuePair<T0,T1>> items);
        IReadOnlyMultiMap<T0,T1> RemoveKeys(IEnumerable<T0> keys);
        IReadOnlyMultiMap<T0,T1> RemoveKey(T0 key);
        bool Contains(KeyValuePair<T0,T1> item);
        /// <summary>
        /// Unlike TryGetValue, TryFind hands back the stored key equal to the lookup key, not a
        /// value.
        /// </summary>
        bool TryFind(T0 key,out T0 actualKey);
    }
}
