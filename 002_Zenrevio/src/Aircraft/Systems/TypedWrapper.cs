/*
 * Adds a generic layer over TypedWrapper whose Value property reads and writes the base value as
 * T0.
 */
namespace Aircraft_Systems
{
    class TypedWrapper<T0> : TypedWrapper
    {
        public TypedWrapper(string name, ValueKind kind) : base(name, kind)
        {
        }

        public TypedWrapper(string name, int size, ValueKind kind) : base(name, size, kind, true)
        {
        }

        /// <summary>
        /// Hides rather than overrides the base Value, so callers holding a plain TypedWrapper
        /// reference still get the base property.
        /// </summary>
        public new T0 Value
        {
            get { return (T0) base.Value; }
            set { base.Value = value; }
        }
    }
}
