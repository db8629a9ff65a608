/*
 * Wraps the non-generic CacheBase so callers read and write its Value as T0, with both
 * constructors passing straight to the base.
 */
using System.Runtime.CompilerServices;
#pragma warning disable 1591

namespace Annotations
{
    internal class CacheBase<T0> : CacheBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CacheBase(string name, CacheOptions options)
            : base(name, options)
        {

        }

        public CacheBase(string name, int size, CacheOptions options)
            : base(name, size, options, true)
        {

        }

        public new T0 Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidCastException if the stored object is another type, or
                // NullReferenceException if it is null and T0 is a value type.
                return ((T0)(base.Value));
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Value = ((object)(value));
            }
        }
    }
}

#pragma warning restore 1591
