/*
 * Defines an application exception for dispatch failures, with the standard constructors plus
 * Create helpers that build one from a type, a value and an optional inner exception through a
 * factory delegate fetched at run time.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dispatch
{
    [Serializable]
    internal class DispatchException : ApplicationException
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
        protected DispatchException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
        {
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DispatchException Create(Type type, object value)
        {
            // Passes a null inner exception so both overloads share one construction path.
            return Create(type, value, (Exception)null);
        }

        public static DispatchException Create(Type type, object value, Exception innerException)
        {
            try {
            // Fetches a delegate by number and casts it to ExceptionFactory, so a delegate of any
            // other signature throws InvalidCastException here.
            return ((ExceptionFactory)Module1.Invoke.Invoke(7554))(type, value, innerException);
            }
        catch
            {
                // Rethrows unchanged, keeping the original stack trace.
                throw;
            }
        }

        private delegate DispatchException ExceptionFactory(Type type, object value, Exception innerException);
    }
}
