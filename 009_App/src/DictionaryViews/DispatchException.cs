/*
 * Defines an exception type with the usual constructors, plus a static factory that gets a
 * DispatchCallback delegate from Module1.Invoke under a fixed integer key and returns the
 * exception that delegate builds.
 */
using DictionaryViews;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace DictionaryViews
{
    [System.Serializable]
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
        /// Serialization constructor; the base class restores the message and inner exception from
        /// the stored SerializationInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DispatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        internal static DispatchException InvokeDispatch(IReadyCheck readyCheck, string first, string second)
        {
            try
            {
                // The looked-up object is cast through object to DispatchCallback, so an object of
                // any other type throws InvalidCastException here.
                return ((DispatchCallback)(object)Module1.Invoke.Invoke(242)).Invoke(readyCheck, first, second);
            }
            catch
            {
                // A bare throw rethrows unchanged, keeping the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Signature the looked-up delegate must match: a ready check and two strings in, the
        /// exception out.
        /// </summary>
        private delegate DispatchException DispatchCallback(IReadyCheck readyCheck, string first, string second);
    }
}
