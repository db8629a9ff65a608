/*
 * An ErrorCodeException built from an int or ErrorKind code with an empty detail. It adds no
 * members, so Message and ToString behave as in the base classes.
 */
using System.Runtime.CompilerServices;

internal class PlainCodeException : ErrorCodeException
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public PlainCodeException(int errorCode)
		: base(errorCode, "")
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public PlainCodeException(ErrorCodes.ErrorKind kind)
		: base(kind, "")
	{
	}
}
