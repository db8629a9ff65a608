/*
 * Defines an exception type with the usual Exception constructors, plus a factory that creates
 * instances through a delegate fetched at runtime instead of calling a constructor directly.
 */
namespace App.Codec
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    
    [Serializable]
    internal class DispatchException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispatchException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispatchException(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispatchException(string message, Exception innerException) : base(message, innerException)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispatchException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Casts the object returned by Module1.Invoke.Invoke to ExceptionFactory and calls it with
        /// the three arguments. The catch only rethrows, so a failed cast or a throwing factory
        /// reaches the caller unchanged.
        /// </summary>
        internal static DispatchException CreateException(DispatchTarget target, string first, string second) {
            try {
                return ((DispatchException.ExceptionFactory)(object)Module1.Invoke.Invoke(1830))(target, first, second);
            } catch {
                throw;
            }
        }

        /// <summary>
        /// The fetched object must have this signature for the cast in CreateException to succeed.
        /// </summary>
        private delegate DispatchException ExceptionFactory(DispatchTarget target, string first, string second);
    }
}
