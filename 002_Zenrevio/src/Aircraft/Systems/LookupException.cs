/*
 * Distinct exception type with no members of its own, so callers can catch it alone while a catch
 * of AppExceptionBase still takes it.
 */
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
  internal class LookupException : AppExceptionBase
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public LookupException()
    { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LookupException(string message)
      : base(message)
    { }

    /// <summary>
    /// The inner exception becomes InnerException, keeping the original cause.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public LookupException(string message, System.Exception innerException)
      : base(message, innerException)
    { }
  }
}
