/*
 * Holds a per-run random hash value and an int-pair combine that is carried out by a delegate
 * fetched at run time.
 */
using System;
using System.Runtime.CompilerServices;
using Dispatch;

namespace Dispatch
{
    internal static class HashUtilities
    {
        private delegate int IntBinaryOperation(int left, int right);

        /// <summary>
        /// Computed once at type initialization from a fresh Guid, so its value differs from run to
        /// run.
        /// </summary>
        public static readonly int InstanceHash = Guid.NewGuid().GetHashCode();

        public static int Combine(int first, int second)
        {
            try
            {
                // If the delegate for token 5678 is not an IntBinaryOperation, the cast throws.
                return ((IntBinaryOperation)Module1.Invoke.Invoke(5678)).Invoke(first, second);
            }
            catch
            {
                throw;
            }
        }
    }
}
