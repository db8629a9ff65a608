/*
 * Exception type with the four usual constructors and a Create helper, which gets an object from
 * Module1.Invoke.Invoke, casts it to the InvocationFactory delegate and calls it with the ready
 * check, message and detail.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace FlightSimInterop
{
  [Serializable]
  internal class InvocationException : Exception
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public InvocationException()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public InvocationException(string message)
      : base(message)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public InvocationException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// Lets the serialization runtime rebuild the exception from stored info.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public InvocationException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    internal static InvocationException Create(
      IReadyCheck readyCheck,
      string message,
      string detail)
    {
      try
      {
        // If the returned object is not an InvocationFactory, the cast throws
        // InvalidCastException, which the catch rethrows unchanged.
        return ((InvocationFactory)Module1.Invoke.Invoke(2530)).Invoke(readyCheck, message, detail);
      }
      catch
      {
        throw;
      }
    }

    private delegate InvocationException InvocationFactory(
      IReadyCheck p0,
      string p1,
      string p2);
  }
}
