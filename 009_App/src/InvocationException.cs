/*
 * Defines an exception type with the usual four constructors, plus a Create helper that builds an
 * instance through a delegate fetched at runtime instead of calling a constructor directly.
 */
#pragma warning disable CS8618
#pragma warning disable CS0414
using System;
using System.Runtime.CompilerServices;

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

    [MethodImpl(MethodImplOptions.NoInlining)]
    public InvocationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
    }

    internal static InvocationException Create(ICompletable source, string message, string detail)
    {
        // Gets an object from Module1.Invoke for the key 242, casts it to InvocationFactory and
        // calls it with the three arguments; the catch rethrows every exception unchanged.
        try { return ((InvocationException.InvocationFactory)(object)Module1.Invoke.Invoke(242))(source, message, detail); } catch { throw; }
    }

    /// <summary>
    /// The object fetched in Create must be a delegate of this signature, or the cast fails.
    /// </summary>
    private delegate InvocationException InvocationFactory(ICompletable source, string message, string detail);
}
