/*
 * Adds a T0-typed Value over the base wrapper; constructors forward to the base and reads cast its
 * stored object.
 */
using System.Runtime.CompilerServices;

namespace DictionaryViews
{
    internal class TypedValueWrapper<T0> : TypedValueWrapper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TypedValueWrapper(string g, WrapperOptions h) : base(g, h)
        {
        }

        public TypedValueWrapper(string g, int h, WrapperOptions j) : base(g, h, j, true)
        {
        }

        /// <summary>
        /// Hides rather than overrides, so code holding the base type still gets the untyped Value.
        /// </summary>
        public new T0 Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidCastException when the stored object is not a T0.
                return (T0)base.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Value = value;
            }
        }
    }
}
