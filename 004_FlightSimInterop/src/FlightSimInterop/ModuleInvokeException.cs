/*
 * Defines an internal serializable exception with the standard constructors, plus a static Create
 * that builds instances indirectly by fetching a delegate through Module1.Invoke.Invoke and
 * calling it with a validator and two strings.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
namespace FlightSimInterop
{
    #nullable disable
    [Serializable]
    internal class ModuleInvokeException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleInvokeException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleInvokeException(string message)
            : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleInvokeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ModuleInvokeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Shape the fetched object must have; Create passes its three arguments through in the
        /// same order.
        /// </summary>
        private delegate ModuleInvokeException InvokeFactory(
            IValidator validator,
            string first,
            string second
        );

        internal static ModuleInvokeException Create(
            IValidator validator,
            string first,
            string second
        )
        {
            try
            {
                // A fetched object of another type fails the cast with InvalidCastException, and a
                // null result throws NullReferenceException when invoked.
                return ((InvokeFactory)Module1.Invoke.Invoke(2530)).Invoke(validator, first, second);
            }
            catch
            {
                throw;
            }
        }
    }
}
