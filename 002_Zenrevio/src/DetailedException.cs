/*
 * Defines a serializable remote-call exception that carries a detail string alongside the message
 * and inner exception. The two Create overloads build instances through delegates returned by
 * Module1.Invoke.Invoke, each cast to its matching factory type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

[Serializable]
internal class DetailedException : RemoteCallException
{
	private delegate DetailedException ContextFactory(Canvas canvas, string detail, Exception innerException);

	private delegate DetailedException MessageFactory(string message, string detail, Exception innerException);

	/// <summary>
	/// Only the constructor taking message, detail and inner exception sets this; every other
	/// constructor, including the serialization one, leaves it null.
	/// </summary>
	private readonly string detail;

	public string Detail
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return detail;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DetailedException()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DetailedException(string message)
		: base(message)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DetailedException(string message, Exception innerException)
		: base(message, innerException)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public DetailedException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}

	public DetailedException(string message, string detail, Exception innerException)
		: base(message, innerException)
	{
		this.detail = detail;
	}

	internal static DetailedException Create(Canvas canvas, string detail, Exception innerException)
	{
		try
		{
			// The object returned for key 9313 must be a ContextFactory, or the cast throws
			// InvalidCastException; the bare throw rethrows any exception with its stack trace
			// intact.
			return ((ContextFactory)((object)Module1.Invoke.Invoke(9313L)))(canvas, detail, innerException);
		}
		catch
		{
			throw;
		}
	}

	internal static DetailedException Create(string message, string detail, Exception innerException)
	{
		try
		{
			// This follows the Canvas overload, but with key 9314 and a MessageFactory.
			return ((MessageFactory)((object)Module1.Invoke.Invoke(9314L)))(message, detail, innerException);
		}
		catch
		{
			throw;
		}
	}
}
