/*
 * Defines an exception that carries an optional details string alongside its message and inner
 * exception. Two static Wrap helpers build instances by fetching a delegate from Module1.Invoke by
 * number and returning whatever that delegate produces.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace App.Errors
{
    [Serializable]
    internal class ContextualError : DispatchException
    {
        /// <summary>
        /// Backing field for Details. Only the three-argument constructor assigns it, so every
        /// other constructor leaves it null.
        /// </summary>
        private readonly string aij;

        public string Details
        {
            get { return aij; }
        }

        public ContextualError() { }

        public ContextualError(string c) : base(c)
        {
        }

        public ContextualError(string c, Exception d) : base(c, d)
        {
        }

        public ContextualError(SerializationInfo c, StreamingContext d) : base(c, d)
        {
        }

        public ContextualError(string c, string d, Exception e)
            : base(c, e)
        {
            aij = d;
        }

        private delegate ContextualError ContextFactory(ErrorContext p0, string p1, Exception p2);
        private delegate ContextualError MessageFactory(string p0, string p1, Exception p2);

        internal static ContextualError Wrap(
            ErrorContext c,
            string d,
            Exception e)
        {
            try
            {
                // The object returned for 1305 is cast to ContextFactory. If it is any other
                // delegate type the cast throws InvalidCastException, which the catch rethrows
                // unchanged.
                return ((ContextFactory)(object)Module1.Invoke.Invoke(1305))(c, d, e);
            }
            catch
            {
                throw;
            }
        }

        internal static ContextualError Wrap(
            string c,
            string d,
            Exception e)
        {
            try
            {
                // This overload follows the same pattern as the ErrorContext one, but uses 1306
                // and the MessageFactory signature.
                return ((MessageFactory)(object)Module1.Invoke.Invoke(1306))(c, d, e);
            }
            catch
            {
                throw;
            }
        }
    }
}
