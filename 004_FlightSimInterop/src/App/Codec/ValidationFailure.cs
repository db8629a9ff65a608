/*
 * Mirrors the other failure types: each public constructor calls the matching protected base
 * constructor, so the type exists for throwing and for filtering in catch clauses.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace App.Codec
{
    internal class ValidationFailure : ApplicationFailureBase
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValidationFailure() : base()
        {                                        
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValidationFailure(string message) : base(message)
        {                                         
        }

        /// <summary>
        /// Passes both the message and the cause to the base, keeping the original exception as
        /// InnerException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ValidationFailure(string message, Exception innerException) : base(message, innerException)
        {                                         
        }
    }
}
