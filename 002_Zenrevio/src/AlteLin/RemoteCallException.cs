/*
 * Defines a serializable exception that can be built through its constructors or through Create,
 * which hands construction to a factory delegate obtained at run time.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
namespace AlteLin
{
	[Serializable]
	internal class RemoteCallException : Exception
	{
		delegate RemoteCallException ExceptionFactory(IConfigurable source, string first, string second);

		internal static RemoteCallException Create(IConfigurable source, string message, string detail)
		{
			try
			{
				// Casts the object returned by Module1.Invoke.Invoke(8606u) to ExceptionFactory
				// and calls it with all three arguments; the catch rethrows any failure unchanged.
				return ((ExceptionFactory)Module1.Invoke.Invoke(8606u))(source, message, detail);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoteCallException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoteCallException(string message)
			: base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoteCallException(string message, Exception ex)
			: base(message, ex)
		{
		}

		/// <summary>
		/// Restores the base exception state when an instance is deserialized.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RemoteCallException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

}
