/*
 * Defines an application exception for processing failures, with the standard constructors and
 * Create helpers that build an instance by calling a delegate fetched from Module1.Invoke; the
 * two-argument Create passes a null inner exception.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace App.Codec;

[Serializable]
internal class ProcessingException : ApplicationException
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ProcessingException()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ProcessingException(string message)
		: base(message)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ProcessingException(string message, Exception innerException)
		: base(message, innerException)
	{
	}

	/// <summary>
	/// Deserialization constructor that restores the base exception state from the serialized data.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected ProcessingException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static ProcessingException Create(Type type, object value)
	{
		return Create(type, value, null);
	}

	public static ProcessingException Create(Type type, object value, Exception inner)
	{
		try
		{
			// The object returned for key 818 is cast to ExceptionFactory. Any other type throws
			// InvalidCastException, which the catch rethrows unchanged.
			return ((ExceptionFactory)global::Module1.Invoke.Invoke(818))(type, value, inner);
		}
		catch
		{
			throw;
		}
	}

	private delegate ProcessingException ExceptionFactory(Type type, object value, Exception inner);
}
