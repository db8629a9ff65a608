/*
 * Defines an exception type that callers can build directly through the usual constructors, or
 * through Create, which gets a factory delegate at run time.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Framework;
using App.Views;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace App.Views
{
	[Serializable()]
	class DispatchException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DispatchException() : base() { }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DispatchException(string message) : base(message) { }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DispatchException(string message, Exception innerException) : base(message, innerException) { }
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DispatchException(SerializationInfo info, StreamingContext context) : base(info, context) { }
		/// <summary>
		/// Casts the object returned for key 1043 to ExceptionFactory and calls it with the same
		/// arguments; a failed lookup or cast propagates unchanged, since the catch only rethrows.
		/// </summary>
		static internal DispatchException Create(IReadyCheck check, string message, string detail) { try { return ((ExceptionFactory)Module1.Invoke.Invoke(1043))(check, message, detail); } catch { throw; } }
		/// <summary>
		/// Create's cast succeeds only if the returned object is a delegate of exactly this type.
		/// </summary>
		private delegate DispatchException ExceptionFactory(IReadyCheck check, string message, string detail);
	}
}
