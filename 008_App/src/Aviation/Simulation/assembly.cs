/*
 * Two collection views over an IKeyValueMap, one passing the map's keys and the other its values
 * to the shared base, answer Contains by asking the map itself.
 */
using System;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
    internal class KeyCollection<T0,T1> : MappedCollectionBase<T0,T1, T0>
    {
        internal KeyCollection(IKeyValueMap<T0,T1> b) : base(b, b.Keys) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Contains(T0 b)
        {
            return _map.ContainsKey(b);
        }
    }
    internal class ValueCollection<T0, T1> : MappedCollectionBase<T0,T1, T1>
    {
        internal ValueCollection(IKeyValueMap<T0, T1> b) : base(b, b.Values) { }

        public override bool Contains(T1 b)
        {
            // A map implementing both interfaces is searched through IValueSearchable, since that
            // test runs first; a map with neither throws NotSupportedException.
            if (_map is IValueSearchable<T0, T1> x)
            {
                return x.Matches(b);
            }
            else if (_map is IPredicate<T0,T1> y)
            {
                return y.Matches(b);
            }
            else throw new NotSupportedException();
        }
    }
}
