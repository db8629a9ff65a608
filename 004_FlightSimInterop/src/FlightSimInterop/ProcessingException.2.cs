/*
 * Defines a serializable exception type derived from ApplicationException, whose four constructors
 * pass their arguments straight to the base class.
 */
using FlightSimInterop;
using System;
using System.IO.Compression;
using System.Management;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Web;
using System.Windows.Forms;

#pragma warning disable

namespace FlightSimInterop {
  [Serializable]
  class ProcessingException : ApplicationException {
    /// <summary>
    /// NoInlining stops the JIT from folding this constructor, and each one below, into its
    /// callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProcessingException() {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProcessingException(String message)
      : base(message) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProcessingException(String message, Exception innerException)
      : base(message, innerException) {
    }

    /// <summary>
    /// Runtime formatters call this with the [Serializable] attribute to rebuild the message and
    /// inner exception from stored data.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ProcessingException(SerializationInfo info, StreamingContext context)
      : base(info, context) {
    }
  }
}
