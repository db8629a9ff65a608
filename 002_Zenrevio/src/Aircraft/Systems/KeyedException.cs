/*
 * Carries a string key alongside the message and inner exception of a resolution error; only the
 * three-argument constructor sets the key, so exceptions built any other way report a null Key.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
    [Serializable]
    internal class KeyedException : ResolutionException
    {
        /// <summary>
        /// Assigned once at construction and never changed afterwards.
        /// </summary>
        private readonly string key;
        public string Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return key;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyedException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyedException(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyedException(string message, Exception innerException) : base(message, innerException)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public KeyedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Hands message and inner exception to the base class and stores key as given, null
        /// included.
        /// </summary>
        public KeyedException(string message, string key, Exception innerException) : base(message, innerException)
        {
            this.key = key;
        }
    }
}
