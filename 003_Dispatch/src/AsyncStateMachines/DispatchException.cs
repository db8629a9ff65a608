using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace AsyncStateMachines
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
		/// Needed so the [Serializable] exception can be rebuilt when deserialized.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DispatchException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		internal static DispatchException Dispatch(IConnectionProbe probe, string first, string second)
		{
			DispatchException result;
			try
			{
				// The returned object must be an InvokeHandler, or the cast throws
				// InvalidCastException.
				result = ((DispatchException.InvokeHandler)Module1.Invoke.Invoke(598))(probe, first, second);
			}
			catch
			{
				// Rethrows unchanged, keeping the original stack trace.
				throw;
			}
			return result;
		}

		private delegate DispatchException InvokeHandler(IConnectionProbe probe, string first, string second);
	}
}
