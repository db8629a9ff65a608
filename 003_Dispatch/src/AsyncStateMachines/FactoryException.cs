/*
 * Defines an exception derived from DispatchException that can carry an extra detail string
 * alongside the usual message and inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace AsyncStateMachines;

[Serializable]
internal class FactoryException : DispatchException
{
    private readonly string detail;

    /// <summary>
    /// Returns null unless the three-argument constructor supplied a detail, since no other
    /// constructor assigns the field.
    /// </summary>
    public string Detail
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return detail;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FactoryException()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FactoryException(string message)
        : base(message)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FactoryException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FactoryException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }

    /// <summary>
    /// The only constructor that stores detail; message and inner exception pass to the base
    /// constructor unchanged.
    /// </summary>
    public FactoryException(string message, string detail, Exception innerException)
        : base(message, innerException)
    {
        this.detail = detail;
    }
}
