/*
 * Defines an exception that adds a detail string to a message and an inner exception, extending
 * DispatchException. Neither static Create method builds the exception directly. Each gets a
 * delegate from Module1.Invoke.Invoke by an integer key, casts it to one of the two private
 * delegate types, and returns whatever that delegate builds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace App.Pipeline
{
    [Serializable]
    internal class ContextualException : DispatchException
    {
        /// <summary>
        /// Only the three-argument constructor sets this, so the other constructors leave Detail
        /// null.
        /// </summary>
        private readonly string detail;
        public string Detail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.detail;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContextualException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContextualException(string message)
          : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContextualException(string message, Exception inner)
          : base(message, inner)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ContextualException(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        public ContextualException(string message, string detail, Exception inner)
          : base(message, inner)
        {
            this.detail = detail;
        }

        internal static ContextualException Create(
          PipelineContext context,
          string detail,
          Exception inner)
        {
            try
            {
                // A failed cast or a delegate that throws passes its exception on, and the bare
                // rethrow keeps the original stack trace.
                return ((ContextualException.TypedFactory)Module1.Invoke.Invoke(949))(context, detail, inner);
            }
            catch
            {
                throw;
            }
        }

        internal static ContextualException Create(string message, string detail, Exception inner)
        {
            try
            {
                return ((ContextualException.NamedFactory)Module1.Invoke.Invoke(950))(message, detail, inner);
            }
            catch
            {
                throw;
            }
        }

        private delegate ContextualException TypedFactory(
          PipelineContext context,
          string detail,
          Exception inner);

        /// <summary>
        /// The delegate returned for the message-based Create must match this signature, or the
        /// cast throws.
        /// </summary>
        private delegate ContextualException NamedFactory(string message, string detail, Exception inner);
    }
}
