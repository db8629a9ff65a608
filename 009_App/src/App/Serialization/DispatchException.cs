/*
 * Defines a serializable exception with the standard constructors, plus a Create factory that gets
 * its instance from a delegate looked up at run time.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Prosim_ATC;

namespace App.Serialization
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
		/// Restores the exception from serialized data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DispatchException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		internal static DispatchException Create(IStateChecker checker, string first, string second)
		{
			try
			{
				// The looked-up object must match the Invoker signature, or the cast throws
				// InvalidCastException.
				return ((Invoker)(object)Module1.Invoke.Invoke(242))(checker, first, second);
			}
			catch
			{
				// Rethrows without changing the stack trace.
				throw;
			}
		}

		private delegate DispatchException Invoker(IStateChecker p0, string p1, string p2);
    }
}
