/*
 * Gives the untyped BindingBase a typed Value of type T, passing name, optional index and owner to
 * the base constructors.
 */
namespace DictionaryViews
{
    using System.Runtime.CompilerServices;

    internal class BindingBase<T> : BindingBase
    {
        #region Constructors and Destructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BindingBase(string name, BindingOwner owner)
            : base(name, owner)
        {
        }

        /// <summary>
        /// The indexed form always passes true as the base's fourth argument.
        /// </summary>
        public BindingBase(string name, int index, BindingOwner owner)
            : base(name, index, owner, true)
        {
        }

        #endregion

        #region Properties

        public new T Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidCastException if the stored object isn't a T.
                return (T)base.Value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Value = value;
            }
        }

        #endregion
    }
}
