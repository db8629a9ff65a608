/*
 * Defines an internal exception type whose four constructors each pass their arguments straight to
 * Exception, adding no state or behavior of its own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Annotations
{
    [Serializable]
    internal class ReadyCheckException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReadyCheckException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReadyCheckException(string message)
            : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReadyCheckException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data; with the Serializable attribute, this lets
        /// the exception be restored after serialization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ReadyCheckException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
