/*
 * Defines a serializable exception derived from ApplicationException whose four constructors only
 * forward their arguments to the matching base constructors, adding no state of its own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace AircraftSystems
{
	[Serializable]
	internal class ApplicationFaultException : ApplicationException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApplicationFaultException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApplicationFaultException(string message)
			: base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ApplicationFaultException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Rebuilds the exception from serialized data, with the base constructor restoring the
		/// message and inner exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ApplicationFaultException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
