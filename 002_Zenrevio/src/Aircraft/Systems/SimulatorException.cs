/*
 * Defines an exception for simulator failures, with the standard constructors for a message, a
 * wrapped inner exception and deserialization.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
namespace Aircraft_Systems
{
	[Serializable]
	internal class SimulatorException : ApplicationException
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SimulatorException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SimulatorException(string message) : base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SimulatorException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Called during deserialization to restore the base exception state from the serialized
		/// data.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected SimulatorException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
