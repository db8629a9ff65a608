/*
 * Defines an exception type with the usual constructor set, plus a factory that builds one from a
 * state query and two strings by calling a delegate fetched by number.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace App.Sequences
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

        /// <summary>
        /// Rebuilds the exception from serialized data, matching the Serializable attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        internal static DispatchException Create(IStateQuery query, string first, string second)
        {
            // The fetched object is cast to ExceptionFactory, so anything of another type throws
            // InvalidCastException before the query and strings are passed on.
            return ((ExceptionFactory)Module1.Invoke.Invoke(1043))(query, first, second);
        }

        private delegate DispatchException ExceptionFactory(IStateQuery query, string first, string second);
    }
}
