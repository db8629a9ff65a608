/*
 * Serializable exception type with the standard constructors, plus a static factory that builds an
 * instance through a delegate fetched at runtime.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace AircraftSystems
{
	[Serializable]
	internal class DispatchException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DispatchException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DispatchException(string message)
			: base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DispatchException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Deserialization constructor; base state is restored from info and context.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DispatchException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// Casts what Module1.Invoke returns for 8549 to FaultFactory and calls it; errors from the
		/// lookup, cast or call propagate unchanged.
		/// </summary>
		internal static DispatchException CreateFault(IReadyCheck check, string message, string detail)
		{
			try
			{
				return ((FaultFactory)Module1.Invoke(8549))(check, message, detail);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The fetched delegate must be this exact type, or the cast in CreateFault throws
		/// InvalidCastException.
		/// </summary>
		private delegate DispatchException FaultFactory(IReadyCheck check, string message, string detail);
	}
}
