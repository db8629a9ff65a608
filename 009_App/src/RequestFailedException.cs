/*
 * Defines an exception for a failed request that carries an optional error code string besides the
 * message and inner exception. Only the three-argument public constructor sets the code; the other
 * constructors leave it null. Each static Create method fetches a delegate by number, casts it to
 * its factory type and invokes it with its arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

[Serializable]
internal class RequestFailedException : DispatchException
{
    /// <summary>
    /// Readonly, so the code is fixed once the constructor has run.
    /// </summary>
    private readonly string code;

    public string Code
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return code;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RequestFailedException()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RequestFailedException(string message)
        : base(message)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RequestFailedException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public RequestFailedException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }

    public RequestFailedException(string message, string code, Exception innerException)
        : base(message, innerException)
    {
        this.code = code;
    }

    internal static RequestFailedException Create(RequestContext context, string code, Exception innerException)
    {
        try
        {
            // If the fetched object isn't a ContextErrorFactory, the cast throws
            // InvalidCastException, which the bare throw passes on with its stack trace intact.
            return ((ContextErrorFactory)Module1.Invoke.Invoke(949)).Invoke(context, code, innerException);
        }
        catch
        {
            throw;
        }
    }

    internal static RequestFailedException Create(string message, string code, Exception innerException)
    {
        try
        {
            // Same as the context overload, except with a message string in place of a
            // RequestContext.
            return ((MessageErrorFactory)Module1.Invoke.Invoke(950)).Invoke(message, code, innerException);
        }
        catch
        {
            throw;
        }
    }

    private delegate RequestFailedException ContextErrorFactory(RequestContext context, string code, Exception innerException);

    private delegate RequestFailedException MessageErrorFactory(string message, string code, Exception innerException);
}
