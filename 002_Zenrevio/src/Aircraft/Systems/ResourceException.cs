/*
 * Thin subclass of AppExceptionBase with the three usual exception constructors, each only
 * forwarding its arguments to the base.
 */
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
  internal class ResourceException : AppExceptionBase
  {
    /// <summary>
    /// With no arguments, the base supplies its default Message text.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ResourceException()
    { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ResourceException(string message)
      : base(message)
    { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ResourceException(string message, System.Exception innerException)
      : base(message, innerException)
    { }
  }
}
