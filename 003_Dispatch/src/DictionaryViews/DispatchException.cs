/*
 * Defines an exception type with the usual four constructors, plus a static helper that gets its
 * instance by calling a delegate fetched from Module1.Invoke instead of calling a constructor
 * itself.
 */
using System;
using DictionaryViews;

namespace DictionaryViews
{
    [Serializable]
    internal class DispatchException : Exception
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DispatchException()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DispatchException(string message)
            : base(message)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DispatchException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Used when an instance is deserialized; the base class restores its stored state from
        /// info.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DispatchException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        internal static DispatchException CreateException(_WwnMHI4EmH0R24et4JEGijeO40f source, string first, string second)
        {
            try
            {
                // Fetches entry 598, casts it to ExceptionFactory and passes the three arguments
                // through unchanged.
                return ((ExceptionFactory)Module1.Invoke.Invoke(598))(source, first, second);
            }
            catch
            {
                // Rethrows with the original stack trace, so the catch changes nothing for
                // callers.
                throw;
            }
        }

        /// <summary>
        /// The delegate fetched in CreateException must match this exact signature for the cast to
        /// succeed.
        /// </summary>
        private delegate DispatchException ExceptionFactory(_WwnMHI4EmH0R24et4JEGijeO40f source, string first, string second);
    }
}
