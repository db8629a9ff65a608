using System;

namespace FlightSimBridge
{
    [Serializable]
    internal class LoaderException : InvocationException
    {
        /// <summary>
        /// Holds the Detail text. Only the (message, detail, inner) constructor assigns it, so
        /// every other constructor leaves Detail null.
        /// </summary>
        private readonly string doo;
        public string Detail
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => doo;
        }

        /// <summary>
        /// Initializes a new instance of the LoaderException class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoaderException()
        {
        }

        /// <summary>
        /// Initializes a new instance of LoaderException class.
        /// </summary>
        /// <param name="c">It specifies the exception message.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoaderException(string c)
            : base(c)
        {
        }

        /// <summary>
        /// Initializes a new instance of LoaderException class.
        /// </summary>
        /// <param name="c">It specifies the exception message.</param>
        /// <param name="d">This is the reference of the inner exception.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoaderException(string c, Exception d)
            : base(c, d)
        {
        }

        /// <summary>
        /// Deserialization constructor, which a [Serializable] exception needs so that a serialized
        /// instance can be rebuilt. Only the base class reads from the SerializationInfo here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LoaderException(
          System.Runtime.Serialization.SerializationInfo c,
          System.Runtime.Serialization.StreamingContext d)
          : base(c, d)
        {
        }

        /// <summary>
        /// Initializes a new instance of LoaderException class.
        /// </summary>
        /// <param name="c">It specifies the exception message.</param>
        /// <param name="d">It sets the value of Detail property.</param>
        /// <param name="e">This is the reference of the inner exception.</param>
        public LoaderException(string c, string d, Exception e)
            : base(c, e)
        {
            doo = d;
        }
        private delegate LoaderException ContextFactory(LoaderContext p0, string p1, Exception p2);

        internal static LoaderException Create(LoaderContext c, string d, Exception e)
        {
            // The object stored under 9291 must be a ContextFactory, or the cast throws
            // InvalidCastException. The bare rethrow passes any failure on unchanged.
            try { return ((ContextFactory)Module1.Invoke.Invoke(9291))(c, d, e); } catch { throw; }
        }

        private delegate LoaderException MessageFactory(string p0, string p1, Exception p2);
        internal static LoaderException Create(string c, string d, Exception e)
        {
            // Same pattern as the LoaderContext overload, but the object under 9292 must be a
            // MessageFactory.
            try { return ((MessageFactory)Module1.Invoke.Invoke(9292))(c, d, e); } catch { throw; }
        }
    }
}
