/*
 * Gives the untyped Store base a typed face: constructors pass their arguments straight to the
 * base, and Value casts to and from T.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
    internal class Store<T> : Store
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Store(string name, StoreOptions options)
            : base(name, options)
        {
        }

        public Store(string name, int id, StoreOptions options)
            : base(name, id, options, true)
        {
        }

        public T Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The cast throws if the stored object is not a T, or if it is null and T is a
                // value type.
                return (T)base.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Value = value;
            }
        }
    }
}
