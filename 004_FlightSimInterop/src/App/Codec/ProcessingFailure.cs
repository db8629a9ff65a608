/*
 * Forwards every constructor to ApplicationFailureBase without adding members, giving a distinct
 * type that a catch can select while a catch of the base still covers it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace App.Codec
{
    internal class ProcessingFailure : ApplicationFailureBase
    {
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProcessingFailure() : base()
        {                                        
        }

        /// <summary>
        /// The message reaches ApplicationException unchanged and is read back through Message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProcessingFailure(string message) : base(message)
        {                                         
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProcessingFailure(string message, Exception innerException) : base(message, innerException)
        {                                         
        }
    }
}
