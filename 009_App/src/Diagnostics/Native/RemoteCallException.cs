/*
 * Defines a serializable exception type, with Dispatch obtaining instances from a delegate looked
 * up at runtime.
 */
namespace Diagnostics.Native
{
    [System.Serializable]
    internal class RemoteCallException : System.Exception
    {
        public RemoteCallException() { }
        public RemoteCallException(string message) : base(message) { }
        public RemoteCallException(string message, System.Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Rebuilds an instance during deserialization.
        /// </summary>
        public RemoteCallException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
        internal static RemoteCallException Dispatch(CallTarget target, string first, string second)
        {
            // The object returned for 242 must be an InvokeHandler, or the cast throws
            // InvalidCastException.
            return ((RemoteCallException.InvokeHandler)Module1.Invoke.Invoke(242))(target, first, second);
        }

        /// <summary>
        /// Signature that Dispatch casts the looked-up delegate to.
        /// </summary>
        private delegate RemoteCallException InvokeHandler(CallTarget target, string first, string second);
    }
}
