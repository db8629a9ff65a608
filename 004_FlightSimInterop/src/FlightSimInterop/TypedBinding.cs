/*
 * Lets callers read and write the base binding's untyped value as T, casting on each get.
 */
namespace FlightSimInterop
{
    internal class TypedBinding<T> : global::Binding
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TypedBinding(string name, global::BindingBase owner) : base(name, owner)
        {
        }

        /// <summary>
        /// Also passes an index and a fixed true to the base constructor.
        /// </summary>
        public TypedBinding(string name, int index, global::BindingBase owner) : base(name, index, owner, true)
        {
        }

        public T Value
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws if the stored object isn't a T, or is null while T is a value type.
                return (T)base.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                base.Value = value;
            }
        }
    }
}
