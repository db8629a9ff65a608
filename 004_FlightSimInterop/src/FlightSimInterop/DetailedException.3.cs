/*
 * An exception derived from InvocationException that carries an extra details string next to the
 * message and inner exception. The pass-through constructors forward to the base, and only the
 * three-argument string constructor stores details. Both Create overloads get an object from
 * Module1.Invoke.Invoke by a numeric key, cast it to a private delegate type, and return what that
 * delegate builds from the caller's arguments.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace FlightSimInterop
{
    [Serializable]
    internal class DetailedException : InvocationException
    {
        /// <summary>
        /// Only the (string, string, Exception) constructor assigns this, so every other
        /// constructor, the serialization one included, leaves it null.
        /// </summary>
        private readonly string details;

        public string Details
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return details;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DetailedException()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DetailedException(string c) : base(c)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DetailedException(string c, Exception d) : base(c, d)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DetailedException(SerializationInfo c, StreamingContext d) : base(c, d)
        {
        }

        public DetailedException(string c, string d, Exception e) : base(c, e)
        {
            details = d;
        }

        internal static DetailedException Create(ErrorContext c, string d, Exception e)
        {
            try
            {
                // If the returned object is not a ContextFactory, the cast throws
                // InvalidCastException; if it is null, the call on the next line throws
                // NullReferenceException.
                DetailedException.ContextFactory factory = (DetailedException.ContextFactory)Module1.Invoke.Invoke(3237);
                return factory(c, d, e);

            }
            catch
            {
                // A bare throw rethrows the same exception and keeps its original stack trace.
                throw;
            }
        }

        internal static DetailedException Create(string c, string d, Exception e)
        {
            try
            {
                DetailedException.MessageFactory factory = (DetailedException.MessageFactory)Module1.Invoke.Invoke(3238);
                return factory(c, d, e);

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// These signatures must match the delegates returned for keys 3237 and 3238, or the casts
        /// above fail.
        /// </summary>
        private delegate DetailedException ContextFactory(ErrorContext p0, string p1, Exception p2);

        private delegate DetailedException MessageFactory(string p0, string p1, Exception p2);
    }
}
