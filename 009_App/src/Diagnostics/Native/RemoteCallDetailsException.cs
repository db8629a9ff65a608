/*
 * Defines a serializable remote-call exception that carries a details string beside its message.
 * Callers either construct it directly or use the static Create overloads, which fetch a factory
 * delegate by numeric id from Module1.Invoke, cast it to a private delegate type and invoke it
 * with their arguments.
 */
using System;
using System.Runtime.Serialization;

namespace Diagnostics.Native
{
    [Serializable]
    internal class RemoteCallDetailsException : RemoteCallException
    {
        /// <summary>
        /// Only the constructor that takes message, details and inner exception sets this, so every
        /// other constructor leaves Details null.
        /// </summary>
        private readonly string details;

        public string Details
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.details;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemoteCallDetailsException() : base()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemoteCallDetailsException(string message) : base(message)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemoteCallDetailsException(string message, Exception innerException) : base(message, innerException)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RemoteCallDetailsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public RemoteCallDetailsException(string message, string details, Exception innerException) : base(message, innerException)
        {
            this.details = details;
        }

        /// <summary>
        /// Signature that the delegate returned for id 948 must match, or the cast in Create throws
        /// InvalidCastException.
        /// </summary>
        private delegate RemoteCallDetailsException ContextFactory(_z9ClRQVUCvM327nLR8pq2fbDV6d source, string details, Exception innerException);

        /// <summary>
        /// Signature that the delegate returned for id 949 must match, or the cast in Create throws
        /// InvalidCastException.
        /// </summary>
        private delegate RemoteCallDetailsException MessageFactory(string message, string details, Exception innerException);

        internal static RemoteCallDetailsException Create(_z9ClRQVUCvM327nLR8pq2fbDV6d source, string details, Exception innerException)
        {
            try
            {
                // Whatever the fetched factory returns, including null, is handed back unchanged.
                return ((RemoteCallDetailsException.ContextFactory)(object)global::Module1.Invoke.Invoke(948)).Invoke(source, details, innerException);
            }
            catch
            {
                // A bare throw keeps the original stack trace, so lookup, cast or factory failures
                // reach the caller as they were raised.
                throw;
            }
        }

        internal static RemoteCallDetailsException Create(string message, string details, Exception innerException)
        {
            try
            {
                // Same pattern as the other overload, but with id 949 and a plain message instead
                // of a source object.
                return ((RemoteCallDetailsException.MessageFactory)(object)global::Module1.Invoke.Invoke(949)).Invoke(message, details, innerException);
            }
            catch
            {
                throw;
            }
        }
    }
}
