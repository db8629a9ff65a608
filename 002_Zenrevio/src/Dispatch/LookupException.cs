/*
 * Defines an internal exception type with no members of its own, where each constructor passes its
 * arguments unchanged to the matching base Exception constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Dispatch
{
    [Serializable]
    internal class LookupException : Exception
    {
        /// <summary>
        /// NoInlining on every constructor stops the JIT from inlining them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LookupException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LookupException(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LookupException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization restores message and inner exception through this base constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LookupException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
