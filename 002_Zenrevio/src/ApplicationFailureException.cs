/*
 * Defines an exception type with no state of its own; each constructor passes its arguments
 * straight to ApplicationException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Windows.Forms;

/// <summary>
/// Serializable, together with the protected serialization constructor below, lets formatter-based
/// serialization rebuild this exception.
/// </summary>
[Serializable()]
class ApplicationFailureException : ApplicationException
{

    /// <summary>
    /// NoInlining stops the JIT from inlining this constructor, so it stays a separate stack frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ApplicationFailureException() : base()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ApplicationFailureException(string message) : base(message)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ApplicationFailureException(string message, Exception innerException) : base(message, innerException)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected ApplicationFailureException(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
}
