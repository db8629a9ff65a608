/*
 * A RuntimeFault subtype with internal constructors, created either bare or wrapping an inner
 * exception through the base constructor.
 */
using System;

internal class InitializationFault : RuntimeFault
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal InitializationFault ()
	{
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal InitializationFault (Exception innerException) : base (innerException)
	{
	}
}
