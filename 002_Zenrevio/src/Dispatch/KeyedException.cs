/*
 * Defines a lookup exception that carries the key involved in a failure, exposed read-only through
 * Key. Only the three-argument constructor sets the key, and every other constructor leaves it
 * null. The static Create overloads build instances without calling a constructor here: each
 * fetches a delegate from Module1.Invoke.Invoke by an integer id, casts it to a matching factory
 * signature and calls it.
 */
using System;

namespace Dispatch
{
    [Serializable]
    internal class KeyedException : LookupException
    {
		private readonly string key;
        public string Key { get { return key; } }		
        public KeyedException()
            : base()
        {
        }
        public KeyedException(string message)
            : base(message)
        {
        }
        public KeyedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        /// <summary>
        /// Restores only base state from info, so Key is null after deserialization.
        /// </summary>
        public KeyedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
        public KeyedException(string message, string key, Exception innerException)
            : base(message, innerException)
        {
			this.key = key;
        }

        /// <summary>
        /// The delegate returned for id 9273 must match this signature, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private delegate KeyedException ContextFactory(CallContext context, string key, Exception innerException);

        internal static KeyedException Create(CallContext context, string key, Exception innerException)
        {
            try {
                return ((ContextFactory)Module1.Invoke.Invoke(9273))(context, key, innerException);
            } catch {
                throw;
            }
        }

        /// <summary>
        /// Same pattern as ContextFactory, but the delegate for id 9274 must take a message string
        /// instead of a CallContext.
        /// </summary>
        private delegate KeyedException MessageFactory(string message, string key, Exception innerException);

        internal static KeyedException Create(string message, string key, Exception innerException)
        {
            try {
                return ((MessageFactory)Module1.Invoke.Invoke(9274))(message, key, innerException);
            } catch {
                throw;
            }
        }
    }
}
