/*
 * Defines an exception that carries an optional context string alongside the usual message and
 * inner exception. The standard constructors pass straight to the base type, and only the
 * three-argument constructor sets the context, so instances built any other way have a null
 * Context. The two static Create methods do not construct directly: each passes a fixed number to
 * Module1.Invoke.Invoke, casts the result to a private factory delegate and calls it with its own
 * arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Annotations
{
    [Serializable]
    internal class ContextualException : _mNneBpKvT0cepngRrSOL8nJC6Zh
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContextualException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContextualException(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContextualException(string message, Exception innerException) : base(message, innerException)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContextualException(SerializationInfo info, StreamingContext streamingContext) : base(info, streamingContext)
        {
        }

        public ContextualException(string message, string context, Exception innerException) : base(message, innerException)
        {
            this.context = context;
        }

        /// <summary>
        /// Delegate shape used by the first Create overload; it builds the exception from a
        /// RequestContext instead of a context string.
        /// </summary>
        private delegate ContextualException ObjectFactory(RequestContext requestContext, string message, Exception innerException);

        private delegate ContextualException MessageFactory(string message, string context, Exception innerException);

        /// <summary>
        /// Readonly, so it cannot change after construction.
        /// </summary>
        private readonly string context;

        public string Context
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return context;
            }
        }

        internal static ContextualException Create(RequestContext requestContext, string message,
            Exception innerException)
        {
            try
            {
                // If the returned object is not an ObjectFactory, the cast throws
                // InvalidCastException, which the catch rethrows unchanged.
                return ((ObjectFactory) Module1.Invoke.Invoke(1749))(requestContext, message, innerException);
            }
            catch
            {
                throw;
            }
        }

        internal static ContextualException Create(string message, string context, Exception innerException)
        {
            try
            {
                // Same pattern as the other overload, with a different number and the
                // MessageFactory shape.
                return ((MessageFactory) Module1.Invoke.Invoke(1750))(message, context, innerException);
            }
            catch
            {
                throw;
            }
        }
    }
}
