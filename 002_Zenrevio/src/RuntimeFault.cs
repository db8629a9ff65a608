/*
 * The base exception for the other fault types, created either bare or with an inner exception and
 * no message.
 */
using System;

internal class RuntimeFault : Exception
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RuntimeFault ()
	{
	}

    /// <summary>
    /// Passing null as the message makes Exception supply its default message while keeping
    /// innerException.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public RuntimeFault (Exception innerException) : base (null, innerException)
	{
	}
}
