/*
 * Wraps the non-generic TypedValue so callers read and write its stored value as T0 instead of
 * object. Both constructors forward the message, the optional code and the descriptor to the base.
 */
using System;

namespace App.Errors
{
    internal class TypedValue<T0> : TypedValue
    {
        #region Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TypedValue(String message, Descriptor descriptor) : base(message, descriptor) { }
        public TypedValue(String message, Int32 code, Descriptor descriptor) : base(message, code, descriptor, true) { }
        #endregion
        #region Properties
        public T0 Value
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (T0)base.Value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { base.Value = value; }
        }
        #endregion
    }
}
