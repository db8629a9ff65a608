/*
 * Defines an exception derived from DispatchException that can carry an extra detail string
 * alongside the message and inner exception. Its static Create methods do not call the
 * constructors directly; each asks Module1.Invoke for a delegate by an integer key, casts it to
 * one of the two private delegate types, and calls it with its arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

#nullable disable
namespace AircraftSystems
{
  [Serializable]
  internal class ResourceException : DispatchException
  {
    /// <summary>
    /// Set only by the constructor taking message, detail and inner exception; every other
    /// constructor leaves it null.
    /// </summary>
    private readonly string detail;

    public string Detail
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => this.detail;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ResourceException()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ResourceException(string message)
      : base(message)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ResourceException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ResourceException(
      SerializationInfo info,
      StreamingContext context)
      : base(info, context)
    {
    }

    public ResourceException(string message, string detail, Exception innerException)
      : base(message, innerException)
    {
      this.detail = detail;
    }

    internal static ResourceException Create(
      CallContext context,
      string message,
      Exception innerException)
    {
      try
      {
        // If the returned object is not a TypedFactory, the cast throws InvalidCastException,
        // which the catch rethrows unchanged.
        return ((TypedFactory) Module1.Invoke.Invoke(8985))(context, message, innerException);
      }
      catch
      {
        throw;
      }
    }

    internal static ResourceException Create(
      string message,
      string detail,
      Exception innerException)
    {
      try
      {
        return ((NamedFactory) Module1.Invoke.Invoke(8986))(message, detail, innerException);
      }
      catch
      {
        throw;
      }
    }

    private delegate ResourceException TypedFactory(
      CallContext context,
      string message,
      Exception innerException);

    /// <summary>
    /// Its parameter order matches the constructor taking message, detail and inner exception.
    /// </summary>
    private delegate ResourceException NamedFactory(
      string message,
      string detail,
      Exception innerException);
  }
}
