/*
 * Defines a serializable application exception that is normally built through a factory delegate
 * fetched at run time. Create fetches that delegate and passes it a type, a value and an optional
 * inner exception.
 */
namespace FlightSimInterop
{
    using System;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;

    [Serializable]
    internal class DelegatedException : ApplicationException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegatedException()
            : base()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegatedException(string message)
            : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DelegatedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Restores the exception from serialized data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DelegatedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DelegatedException Create(Type type, object value) => Create(type, value, null);

        public static DelegatedException Create(Type type, object value, Exception innerException)
        {
            // The object fetched under key 1518 must be an ExceptionFactory, or the cast throws
            // InvalidCastException, which the catch rethrows unchanged.
            try { return ((ExceptionFactory)(object)Module1.Invoke.Invoke(1518))(type, value, innerException); } catch { throw; }
        }

        /// <summary>
        /// Signature the fetched factory must match.
        /// </summary>
        private delegate DelegatedException ExceptionFactory(Type type, object value, Exception innerException);
    }
}
