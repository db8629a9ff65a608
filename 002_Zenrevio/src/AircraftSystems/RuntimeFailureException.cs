/*
 * Defines an application exception type whose four constructors pass their message, inner
 * exception or serialization data straight to ApplicationException.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace AircraftSystems
{
	[Serializable]
	internal class RuntimeFailureException : ApplicationException
	{
		/// <summary>
		/// NoInlining keeps each constructor a separate call frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeFailureException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeFailureException(string message) : base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public RuntimeFailureException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Serialization uses this constructor to rebuild the exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected RuntimeFailureException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
