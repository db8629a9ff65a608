/*
 * Defines an application exception whose static Create methods build instances through a delegate
 * fetched at run time rather than by calling a constructor. The two-argument Create passes a null
 * inner exception to the three-argument one.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;



#pragma warning disable 1591

namespace AircraftSystems
{
    [Serializable]
    internal class InvocationException : ApplicationException
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InvocationException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InvocationException(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InvocationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected InvocationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static InvocationException Create(Type type, object value)
        {
            return Create(type, value, null);
        }

        public static InvocationException Create(Type type, object value, Exception innerException)
        {
            try
            {
                // The object returned for key 7537 is cast to InvokeHandler, so a delegate of any
                // other type throws InvalidCastException here. Whatever the handler returns goes
                // back to the caller unchanged.
                return ((InvokeHandler)Module1.Invoke.Invoke(7537)).Invoke(type, value, innerException);
            }
            catch
            {
                // Rethrows with the original stack trace, so a failure in the lookup, the cast or
                // the handler reaches the caller as is.
                throw;
            }
        }

        /// <summary>
        /// The fetched delegate must match this signature exactly: the same parameter order and an
        /// InvocationException result.
        /// </summary>
        private delegate InvocationException InvokeHandler(Type type, object value, Exception innerException);
    }
}
