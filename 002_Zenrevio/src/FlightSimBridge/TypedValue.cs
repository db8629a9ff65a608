/*
 * Wraps the untyped TypedValue base so callers read and write its stored value as T0, passing
 * every constructor argument straight to the base.
 */
namespace FlightSimBridge
{
    class TypedValue<T0> : TypedValue
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TypedValue(string g, Descriptor h) : base(g, h) { }

        public TypedValue(string g, int h, Descriptor j) : base(g, h, j, true) { }

        /// <summary>
        /// Because this hides rather than overrides, code holding a plain TypedValue reference
        /// still reaches the untyped base property.
        /// </summary>
        new public T0 Value
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The cast throws if the stored object is not a T0.
                return (T0)base.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                base.Value = value;
            }
        }
    }
}
