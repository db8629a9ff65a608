/*
 * Has no members of its own: its three public constructors pass their arguments to
 * ApplicationFailureBase, so it differs from its siblings only by type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace App.Codec
{
    internal class ResourceFailure : ApplicationFailureBase
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResourceFailure() : base()
        {                                        
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResourceFailure(string message) : base(message)
        {                                         
        }

        /// <summary>
        /// The inner exception is handed to the base, where it is kept as InnerException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResourceFailure(string message, Exception innerException) : base(message, innerException)
        {                                         
        }
    }
}
