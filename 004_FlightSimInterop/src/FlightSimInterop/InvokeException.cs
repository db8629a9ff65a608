/*
 * Builds an application exception whose constructors pass message, inner exception or
 * serialization data to ApplicationException. The Create factories instead take a handler delegate
 * from Module1.Invoke and let it produce the instance.
 */
using System;

namespace FlightSimInterop
{
    [Serializable]
    internal class InvokeException : ApplicationException
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InvokeException()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InvokeException(string message)
            : base(message)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InvokeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from SerializationInfo, which goes with the Serializable
        /// attribute above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected InvokeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static InvokeException Create(Type type, object value)
        {
            // Forwards to the three-argument overload with null as the inner exception.
            return Create(type, value, null);
        }
        public static InvokeException Create(Type type, object value, Exception innerException)
        {
            try
            {
                // A result of Module1.Invoke(1518) that is not an InvokeHandler fails the cast
                // with InvalidCastException. Whatever the handler returns, including null, goes
                // back unchanged.
                return ((InvokeHandler) Module1.Invoke(1518))(type, value, innerException);
            }
            catch
            {
                // The bare throw passes on the failure with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Parameters match Create's arguments in order: type, value, inner exception.
        /// </summary>
        private delegate InvokeException InvokeHandler(Type p0, object p1, System.Exception p2);
    }
}
