/*
 * Defines an exception type derived from ApplicationException; each of its four constructors only
 * passes its arguments to the matching base constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Dispatch
{
    [Serializable]
    internal class CustomApplicationException
    : ApplicationException
    {
        /// <summary>
        /// NoInlining keeps each constructor as its own call, so it shows up separately in stack
        /// traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomApplicationException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomApplicationException(string message)
        : base(message)
        {
        }

        /// <summary>
        /// Keeps an underlying failure as innerException, so the original cause can still be
        /// reached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomApplicationException(string message, Exception innerException)
        : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from SerializationInfo during deserialization, alongside the
        /// Serializable attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected CustomApplicationException(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
        }

    }

}
