/*
 * Defines an exception deriving from InvocationException that can carry a string code alongside
 * its message. Only the constructor taking message, code and inner exception assigns the code, and
 * every other constructor leaves it null. The two static Create overloads do not construct
 * directly. Each looks up a delegate by a numeric key through Module1.Invoke.Invoke, casts it to a
 * private factory delegate type and calls it with its arguments.
 */
namespace FlightDataBridge
{
    [global::System.Serializable]
    internal class CodedException : InvocationException
    {
        /// <summary>
        /// Exposed through Code and stays null unless the three-argument constructor set it.
        /// </summary>
        private readonly string code;

        public string Code => code;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CodedException()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CodedException(string message)
            : base(message)
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CodedException(string message, global::System.Exception innerException)
            : base(message, innerException)
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CodedException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public CodedException(string message, string code, global::System.Exception innerException)
            : base(message, innerException)
        {
            this.code = code;
        }

        /// <summary>
        /// The delegate returned for key 1747 must match this signature, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private delegate CodedException SourceFactory(RequestContext context, string code, global::System.Exception innerException);

        private delegate CodedException NameFactory(string message, string code, global::System.Exception innerException);

        /// <summary>
        /// Any exception from the lookup, the cast or the factory propagates unchanged, because the
        /// catch only rethrows it.
        /// </summary>
        internal static CodedException Create(RequestContext context, string code, global::System.Exception innerException)
        {
            try
            {
                return ((SourceFactory)global::Module1.Invoke.Invoke(1747)).Invoke(context, code, innerException);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Follows the same pattern as the other overload, but its factory takes a message instead
        /// of a RequestContext.
        /// </summary>
        internal static CodedException Create(string message, string code, global::System.Exception innerException)
        {
            try
            {
                return ((NameFactory)global::Module1.Invoke.Invoke(1748)).Invoke(message, code, innerException);
            }
            catch
            {
                throw;
            }
        }
    }
}
