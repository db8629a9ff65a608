using System;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
	/// <summary>Represents errors that occur during application execution.</summary>
	internal class ValidationException : AppException
	{
		/// <summary>Initializes a new instance of the <see cref="T:System.ApplicationException" /> class.
		///     </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValidationException()
		{
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="T:System.ApplicationException" /> class with a
		///     specified error message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValidationException(string message) : base(message)
		{
		}

		/// <summary>
		///     Initializes a new instance of the <see cref="T:System.ApplicationException" /> class with
		///     a specified error message and a reference to the inner exception that is the cause of this
		///     exception.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="innerException">
		///     The exception that is the cause of the current exception. If the <paramref name="innerException" />
		///     parameter is not null, the current exception is raised in a catch block that handles the inner
		///     exception.
		/// </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValidationException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}
}
