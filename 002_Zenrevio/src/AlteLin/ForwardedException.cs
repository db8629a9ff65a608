/*
 * Defines an ApplicationException subtype that can be built through its constructors or through
 * Create, which gets a factory delegate from Module1.Invoke and calls it with a type, an object
 * and an optional inner exception.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace AlteLin
{
    [Serializable]
    internal class ForwardedException : ApplicationException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ForwardedException() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ForwardedException(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ForwardedException(string message, System.Exception innerException) : base(message, innerException) { }

        /// <summary>
        /// Needed with Serializable so the exception can be rebuilt from SerializationInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ForwardedException(SerializationInfo info, StreamingContext context) :
            base(info, context)
        { }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ForwardedException Create(Type b, object c)
        {
            // Passes a null inner exception to the three-argument overload.
            return Create(b, c, (Exception)null);
        }

        public static ForwardedException Create(Type b, object c, System.Exception d)
        {
            try
            {
                // If Module1.Invoke(7594) does not return an ExceptionFactory, the cast throws
                // InvalidCastException.
                return ((ExceptionFactory)Module1.Invoke(7594))(b, c, d);
            }
            catch
            {
                // A bare throw rethrows any failure with its original stack trace.
                throw;
            }
        }

        /// <summary>
        /// The factory takes the arguments of Create and returns the exception to be thrown.
        /// </summary>
        private delegate ForwardedException ExceptionFactory(Type p0, object p1, System.Exception p2);
    }
}
