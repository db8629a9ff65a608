/*
 * Defines an internal serializable exception with the usual constructors, plus a static factory
 * that builds an instance by calling a handler it looks up at run time.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Aviation.Simulation
{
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

		/// <summary>
		/// Rebuilds the exception from serialized data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DispatchException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private delegate DispatchException InvokeHandler(IValidatable source, string key, string detail);

		internal static DispatchException DispatchFault(IValidatable source, string key, string detail)
		{
			try
			{
				 // Casting the looked-up object to InvokeHandler throws InvalidCastException if it
				 // is not that delegate type.
				 return ((InvokeHandler)Module1.Invoke.Invoke(1042))(source, key, detail);
			}
			catch
			{
				// A bare throw keeps the original stack trace.
				throw;
			}
		}
	}
}
