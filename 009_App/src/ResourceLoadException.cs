/*
 * Defines an exception that carries a resource name alongside its message and inner cause,
 * deriving from InvocationException. The two static Create methods do not construct it directly:
 * each casts the object that Module1.Invoke.Invoke returns for a fixed key to a private factory
 * delegate and calls that delegate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

[Serializable]
internal class ResourceLoadException : InvocationException
{
	/// <summary>
	/// Only the three-argument constructor sets this field. All other constructors leave it null,
	/// and the serialization constructor does not read it from info.
	/// </summary>
	private readonly string resourceName;

	public string ResourceName
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return resourceName;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ResourceLoadException()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ResourceLoadException(string message)
		: base(message)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ResourceLoadException(string message, Exception innerException)
		: base(message, innerException)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ResourceLoadException(SerializationInfo info, StreamingContext context)
		: base(info, context)
	{
	}

	public ResourceLoadException(string message, string resourceName, Exception innerException)
		: base(message, innerException)
	{
		this.resourceName = resourceName;
	}

	internal static ResourceLoadException Create(ResourceContext context, string resourceName, Exception innerException)
	{
		try
		{
			// If the returned object is not a ContextFactory, the cast fails, and that exception
			// propagates through the rethrow unchanged.
			return ((ContextFactory)Module1.Invoke.Invoke(948)).Invoke(context, resourceName, innerException);
		}
		catch
		{
			throw;
		}
	}

	internal static ResourceLoadException Create(string message, string resourceName, Exception innerException)
	{
		try
		{
			// Same lookup pattern as the context overload, with a different key and delegate type.
			return ((NameFactory)Module1.Invoke.Invoke(949)).Invoke(message, resourceName, innerException);
		}
		catch
		{
			throw;
		}
	}

	private delegate ResourceLoadException ContextFactory(ResourceContext context, string resourceName, Exception innerException);

	private delegate ResourceLoadException NameFactory(string message, string resourceName, Exception innerException);
}
