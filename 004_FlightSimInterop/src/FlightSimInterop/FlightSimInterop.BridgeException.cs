/*
 * Defines a serializable exception with the standard constructors, plus static Create overloads
 * that build one from a type and a value. Create calls no constructor itself: it casts the object
 * returned by Module1.Invoke.Invoke(1518) to the private Factory delegate and invokes that.
 */
using System;

namespace FlightSimInterop
{
    [Serializable()]
    class BridgeException : ApplicationException
    {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public BridgeException()
            : base()
        {
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public BridgeException(string message)
            : base(message)
        {
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public BridgeException(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor, which passes info and context to the base class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected BridgeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static BridgeException Create(Type type, object value)
        {
            // Supplies a null inner exception to the three-argument overload.
            return Create(type, value, default(System.Exception));
        }

        public static BridgeException Create(Type type, object value, System.Exception innerException)
        {
            try
            {
                // A non-Factory result makes the cast throw InvalidCastException; the catch
                // rethrows every exception unchanged, keeping its stack trace.
                return ((Factory)Module1.Invoke.Invoke(1518)).Invoke(type, value, innerException);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Any delegate of another type fails the cast in Create.
        /// </summary>
        private delegate BridgeException Factory(Type type, object value, System.Exception innerException);
    }
}
