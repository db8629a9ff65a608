/*
 * Root of the exception types in App.Codec: ConfigurationFailure, ProcessingFailure,
 * ResourceFailure and ValidationFailure derive from it, so one catch of this type handles each of
 * them.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace App.Codec
{
    internal class ApplicationFailureBase : ApplicationException
    {
        
        /// <summary>
        /// The constructors are protected, so only derived types can create an instance, and
        /// NoInlining stops the JIT from inlining them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ApplicationFailureBase()
        {                                        
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ApplicationFailureBase(string message) : base(message)
        {                                         
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ApplicationFailureBase(string message, Exception innerException) : base(message, innerException)
        {                                         
        }
    }
}
