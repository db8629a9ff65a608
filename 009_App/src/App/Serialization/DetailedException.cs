using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace App.Serialization {
    [Serializable]
    internal class DetailedException : DispatchException {
    
        /// <summary>
        /// Delegate shapes that the object returned by Module1.Invoke is cast to; each takes a
        /// detail string and an inner exception.
        /// </summary>
        private delegate DetailedException WithContextFactory(ErrorContext p0, string p1, System.Exception p2);
        private delegate DetailedException WithMessageFactory(string p0, string p1, System.Exception p2);

        /// <summary>
        /// Set only by the three-argument constructor, so every other constructor leaves it null.
        /// </summary>
        private readonly string detail;
    
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetailedException() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetailedException(string message) : base(message) {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetailedException(string message, Exception inner) : base(message, inner) {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetailedException(SerializationInfo info, StreamingContext context) : base(info, context) {}

        /// <summary>
        /// Passes message and inner to the base and keeps detail alongside them.
        /// </summary>
        public DetailedException(string message, string detail, Exception inner) : base(message, inner)
        {
            this.detail = detail;
        }

        internal static DetailedException CreateWithContext(ErrorContext context, string detail, System.Exception inner) {
            try {
                // The object from Module1.Invoke.Invoke(949) is cast to WithContextFactory and
                // called at once; an object of another type raises InvalidCastException.
                return ((WithContextFactory)Module1.Invoke.Invoke(949))(context, detail, inner);
            } catch {
                // Rethrows with the original stack trace, so callers see the same exception as
                // without the try.
                throw;
            }
        }
            
        internal static DetailedException CreateWithMessage(string message, string detail, System.Exception inner) {
            try {
                // Same pattern as CreateWithContext, using entry 950 and a plain message instead
                // of an ErrorContext.
                return ((WithMessageFactory)Module1.Invoke.Invoke(950))(message, detail, inner);
            } catch {
                throw;
            }
        }
            
        /// <summary>
        /// Null when an overload without a detail argument built the exception.
        /// </summary>
        public string Detail {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.detail; }
        }
    }
}
