/*
 * Defines an internal serializable exception with the four usual Exception constructors. Its
 * static factory does not build the exception itself: it fetches a delegate from
 * Module1.Invoke.Invoke by a numeric key and lets that delegate produce the instance from a
 * tracker, message and detail.
 */
using System;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace AircraftSystems
{
    [global::System.Serializable]
    internal class DispatchException : global::System.Exception
    {
        /// <summary>
        /// NoInlining keeps each constructor as its own stack frame.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DispatchException()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DispatchException(global::System.String message)
            : base(message)
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DispatchException(global::System.String message, global::System.Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor, which passes both arguments unchanged to Exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DispatchException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }


        internal static DispatchException CreateDispatched(IDirtyTracker tracker, global::System.String message, global::System.String detail)
        {
            try
            {

                // The returned object is cast to InvokeHandler. A different delegate type throws
                // InvalidCastException, and a null result throws NullReferenceException on Invoke.
                return ((InvokeHandler)(object)global::Module1.Invoke.Invoke(8278)).Invoke(tracker, message, detail);

            }

            catch
            {
                // A bare throw rethrows with the original stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// The fetched delegate must match this signature, which mirrors CreateDispatched.
        /// </summary>
        private delegate DispatchException InvokeHandler(IDirtyTracker tracker, global::System.String message, global::System.String detail);
    }
}
