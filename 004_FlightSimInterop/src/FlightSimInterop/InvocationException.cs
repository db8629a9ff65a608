/*
 * Defines an internal serializable exception with the usual constructors, plus a static Create
 * method that gets an ExceptionFactory delegate from Module1.Invoke.Invoke and calls it to build
 * an instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Web;

namespace FlightSimInterop
{
    [Serializable]
    internal class InvocationException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InvocationException() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InvocationException(string std) : base(std) { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InvocationException(string std, Exception inner) : base(std, inner) { }
        /// <summary>
        /// Deserialization constructor, used when a serialized instance is rebuilt from
        /// SerializationInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public InvocationException(
          System.Runtime.Serialization.SerializationInfo serializationInfo,
          System.Runtime.Serialization.StreamingContext streamingContext) : base(serializationInfo, streamingContext) { }
        internal static InvocationException Create(IActivatable activatable, string param, string inputDevName)
        {
            try
            {
                // The object returned for 2530 is cast to ExceptionFactory: any other type throws
                // InvalidCastException, and null throws NullReferenceException on the call.
                return ((ExceptionFactory)(object)Module1.Invoke.Invoke(2530)).Invoke(activatable, param, inputDevName);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Signature the looked-up delegate must match; it gets Create's arguments unchanged.
        /// </summary>
        private delegate InvocationException ExceptionFactory(IActivatable activatable, string param, string inputDevName);
    }
}
