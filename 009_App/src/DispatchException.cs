/*
 * Defines an internal serializable exception whose constructors forward to Exception, plus a
 * factory that builds instances through a delegate fetched at run time.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

[Serializable]
internal class DispatchException : Exception
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public DispatchException()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DispatchException(string message) : base(message)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DispatchException(string message, Exception innerException) : base(message, innerException)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DispatchException(SerializationInfo info, StreamingContext context) : base(info, context)
	{
	}

	internal static DispatchException Create(INodeTag tag, string text, string detail)
	{
		try
		{
			// Looks up key 242 in Module1.Invoke, casts the result to DispatchHandler and calls
			// it; a result of another type throws InvalidCastException.
			return ((DispatchHandler)((Delegate)Module1.Invoke.Invoke(242))).Invoke(tag, text, detail);
		}
		catch
		{
			// A bare throw rethrows any failure with its stack trace kept.
			throw;
		}
	}

	private delegate DispatchException DispatchHandler(INodeTag tag, string text, string detail);
}
