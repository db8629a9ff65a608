/*
 * An internal exception type that adds no members or behaviour of its own; each constructor only
 * passes its arguments on to the matching Exception constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace CduClient
{
	[Serializable]
	internal class PluginCallException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PluginCallException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PluginCallException(string message) : base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PluginCallException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Used by serialization to rebuild the exception from stored data, paired with the
		/// Serializable attribute above.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PluginCallException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
