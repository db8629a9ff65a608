/*
 * Defines an internal exception type, derived from ApplicationException, that carries an optional
 * message and inner exception and passes both unchanged to the base class.
 */
using System;
using System.Runtime.CompilerServices;

namespace FlightSimBridge
{
    [System.Serializable]
    internal class AppFailureException : System.ApplicationException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppFailureException() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppFailureException(string message) : base(message) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public AppFailureException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Serialization calls this constructor to rebuild the exception from stored data; it pairs
        /// with the Serializable attribute above.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected AppFailureException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}
