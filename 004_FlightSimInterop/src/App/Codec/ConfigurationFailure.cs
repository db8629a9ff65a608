/*
 * Adds no state or behaviour to ApplicationFailureBase; its public constructors forward to the
 * protected base ones, so callers can throw it and catch it apart from the sibling failure types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace App.Codec
{
    internal class ConfigurationFailure : ApplicationFailureBase
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigurationFailure() : base()
        {                                        
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigurationFailure(string message) : base(message)
        {                                         
        }

        /// <summary>
        /// Wraps a causing exception, which stays reachable as InnerException for callers that
        /// catch this type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ConfigurationFailure(string message, Exception innerException) : base(message, innerException)
        {                                         
        }
    }
}
