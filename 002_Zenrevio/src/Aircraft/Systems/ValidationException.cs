/*
 * Sibling of the other AppExceptionBase subclasses, carrying no extra state; its type alone tells
 * handlers which kind of failure occurred.
 */
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
  internal class ValidationException : AppExceptionBase
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ValidationException()
    { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ValidationException(string message)
      : base(message)
    { }

    /// <summary>
    /// Wrapping the caught exception keeps its stack trace reachable through InnerException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ValidationException(string message, System.Exception innerException)
      : base(message, innerException)
    { }
  }
}
