/*
 * Defines an internal exception type with the standard exception constructors, plus a factory that
 * gets its instance from a delegate looked up through Module1.Invoke.Invoke and called with a
 * ready check and two strings.
 */
namespace FlightDataBridge
{
    [global::System.Serializable]
    internal class InvocationException : global::System.Exception
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining each constructor, so each one stays a separate
        /// call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InvocationException()
            : base()
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InvocationException(string message)
            : base(message)
        {
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InvocationException(string message, global::System.Exception innerException)
            : base(message, innerException)
        {
        }
        /// <summary>
        /// Serialization constructor, used when the exception is rebuilt from SerializationInfo.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InvocationException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The result comes entirely from the looked-up delegate; if the returned object is another
        /// delegate type, the cast to Invoker throws InvalidCastException.
        /// </summary>
        internal static InvocationException Create(IReadyCheck check, string first, string second)
        {
            try
            {
                return ((Invoker)global::Module1.Invoke.Invoke(1041))(check, first, second);
            }
            catch
            {
                // A bare throw rethrows the same exception with its original stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Signature that the looked-up object must match for the cast in Create to succeed.
        /// </summary>
        private delegate InvocationException Invoker(IReadyCheck check, string first, string second);
    }
}
