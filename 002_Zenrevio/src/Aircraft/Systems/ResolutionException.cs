/*
 * Defines an exception type with the usual constructors, plus a Create helper that builds an
 * instance through a delegate obtained at run time instead of calling a constructor directly.
 */
using System;

namespace Aircraft_Systems
{
    /// <summary>
    /// Together with the SerializationInfo constructor, this lets the runtime's formatter-based
    /// serialization save and rebuild instances.
    /// </summary>
    [Serializable]
    internal class ResolutionException : Exception
    {


        #region Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
            .NoInlining)]
        public ResolutionException() : base()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
            .NoInlining)]
        public ResolutionException(string message) : base(message)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
            .NoInlining)]
        public ResolutionException(string message, Exception innerException) : base(message, innerException)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
            .NoInlining)]
        public ResolutionException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        internal static ResolutionException Create(LookupContext context,
            string name, string detail)
        {
            try
            {
                // Module1.Invoke is called with 7736, and its result is cast to ResolverFactory;
                // if the returned object is not that delegate type, the cast throws
                // InvalidCastException.
                return ((ResolverFactory) (Module1.Invoke.Invoke(7736))).Invoke(context, name, detail);
            }
            catch
            {
                // The bare throw rethrows any failure unchanged, keeping its original stack trace.
                throw;
            }
        }

        #endregion


        /// <summary>
        /// The looked-up object must match this signature for the cast in Create to succeed.
        /// </summary>
        private delegate ResolutionException ResolverFactory(LookupContext context, string name, string detail);
    }
}
