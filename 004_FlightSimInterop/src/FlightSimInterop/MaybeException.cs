/*
 * Declares an exception type with the usual message, inner-exception and serialization
 * constructors, all forwarding straight to System.Exception.
 */
using global::System.Runtime.CompilerServices;

namespace FlightSimInterop
{
    [global::System.Serializable]

    internal class MaybeException : global::System.Exception
    {

        /// <summary>
        /// NoInlining on each constructor keeps it a separate method, so it shows up as its own
        /// frame in stack traces.
        /// </summary>
        [MethodImpl(

            MethodImplOptions.NoInlining

        )]

        public MaybeException() : base()
        {

        }

        [MethodImpl(

            MethodImplOptions.NoInlining

        )]

        public MaybeException(

            string message

        ) : base(

            message

        )
        {

        }

        [MethodImpl(

            MethodImplOptions.NoInlining

        )]

        public MaybeException(

            string message,

            global::System.Exception innerException

        ) : base(

            message,

            innerException

        )
        {

        }

        /// <summary>
        /// Rebuilds the exception from serialized data during deserialization. Being protected, it
        /// is reached only from derived classes or through reflection-based deserialization.
        /// </summary>
        [MethodImpl(

            MethodImplOptions.NoInlining

        )]

        protected MaybeException(

            global::System.Runtime.Serialization.SerializationInfo info,

            global::System.Runtime.Serialization.StreamingContext context

        ) : base(

            info,

            context

        )
        {

        }
    }
}
