/*
 * Defines a serializable ApplicationException subtype whose four constructors pass their arguments
 * unchanged to the base class and add no state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace App.Diagnostics
{
	[Serializable]
	internal class ProcessingException : ApplicationException
	{
		/// <summary>
		/// NoInlining stops the JIT from inlining each constructor into its caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProcessingException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProcessingException(string message)
			: base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProcessingException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Called when a serialized instance is rebuilt; the base restores message and inner
		/// exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ProcessingException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
