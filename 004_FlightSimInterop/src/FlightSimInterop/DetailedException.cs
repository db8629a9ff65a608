/*
 * Defines an exception type that carries an extra detail string alongside the usual message and
 * inner exception. Instances come from the constructors or from two static Create helpers, which
 * look up a factory delegate by integer key through Module1.Invoke and call it. Only the
 * three-argument constructor stores a detail, so every other constructor leaves Detail null.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace FlightSimInterop
{
    [Serializable]
    internal class DetailedException : InvokeException
    {
        private readonly string detail;

        public string Detail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.detail;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetailedException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetailedException(string message)
            : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Only base state is restored here; detail is not read from info, so it is null after
        /// deserialization.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetailedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public DetailedException(string message, string detail, Exception innerException)
            : base(message, innerException)
        {
            this.detail = detail;
        }

        internal static DetailedException Create(ErrorContext2 context, string detail, Exception innerException)
        {
            try
            {
                // The object returned for key 3237 must be a ContextualFactory, otherwise the cast
                // throws InvalidCastException, which the catch rethrows unchanged.
                return ((ContextualFactory)Module1.Invoke.Invoke(3237)).Invoke(context, detail, innerException);
            }
            catch
            {
                throw;
            }
        }

        internal static DetailedException Create(string message, string detail, Exception innerException)
        {
            try
            {
                // The object for key 3238 must be a DetailFactory or the cast fails the same way.
                return ((DetailFactory)Module1.Invoke.Invoke(3238)).Invoke(message, detail, innerException);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// These signatures match the two Create overloads one to one.
        /// </summary>
        private delegate DetailedException ContextualFactory(ErrorContext2 context, string detail, Exception innerException);

        private delegate DetailedException DetailFactory(string message, string detail, Exception innerException);
    }
}
