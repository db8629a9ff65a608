/*
 * Public constructors mirror the protected ones of AppExceptionBase, so code outside the hierarchy
 * can raise this type directly.
 */
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
  internal class ProcessingException : AppExceptionBase
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProcessingException()
    { }

    /// <summary>
    /// The message passes through unchanged to ApplicationException and becomes Message; nothing is
    /// added here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProcessingException(string message)
      : base(message)
    { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ProcessingException(string message, System.Exception innerException)
      : base(message, innerException)
    { }
  }
}
