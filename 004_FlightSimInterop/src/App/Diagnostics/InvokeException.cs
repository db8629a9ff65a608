/*
 * Defines an exception type with the usual four constructors, plus a static helper that builds an
 * instance through a delegate fetched at run time instead of calling a constructor directly.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace App.Diagnostics;

[Serializable]
internal class InvokeException : Exception
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public InvokeException()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public InvokeException(string message)
		: base(message)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public InvokeException(string message, Exception innerException)
		: base(message, innerException)
	{
	}

	/// <summary>
	/// Deserialization constructor, which rebuilds the message and inner exception from the
	/// SerializationInfo.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public InvokeException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}

	internal static InvokeException CreateException(IValidatable item, string first, string second)
	{
		try
		{
			// Casts the object returned for key 2529 to ExceptionFactory and invokes it; a result
			// of another type raises InvalidCastException, which the catch rethrows unchanged.
			return ((ExceptionFactory)(object)Module1.Invoke.Invoke(2529))(item, first, second);
		}
		catch
		{
			throw;
		}
	}

	/// <summary>
	/// The fetched delegate must match this signature, receiving CreateException's three arguments
	/// as given.
	/// </summary>
	private delegate InvokeException ExceptionFactory(IValidatable item, string first, string second);
}
