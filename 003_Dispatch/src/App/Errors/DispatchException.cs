/*
 * Declares the exception type for dispatch failures, with the standard constructors and a Create
 * factory that obtains a handler delegate from Module1.Invoke and lets it build the instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace App.Errors
{
    [Serializable]
    internal class DispatchException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispatchException()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispatchException(string message)
            : base(message)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispatchException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Signature the fetched handler is cast to; if the lookup returns a different delegate
        /// type, the cast throws InvalidCastException.
        /// </summary>
        private delegate DispatchException CreateHandler(IDynamicValue value, string message, string detail);
        internal static DispatchException Create(IDynamicValue value, string message, string detail)
        {
            try
            {
                return ((CreateHandler)Module1.Invoke.Invoke(598))(value, message, detail);
            }
            catch
            {
                // A bare rethrow keeps the original stack trace, so callers see lookup or handler
                // failures unchanged.
                throw;
            }
        }
    }
}
