/*
 * An internal, serializable exception that extends InvocationException with an optional read-only
 * Detail string. Two static Create methods build instances by fetching a factory delegate from
 * Module1.Invoke.Invoke with a numeric key and calling it with the caller's arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace FlightSimInterop
{
	[Serializable]
	internal class DetailedException : InvocationException
	{
		/// <summary>
		/// Set only by the three-argument constructor; every other constructor, including the
		/// serialization one, leaves it null.
		/// </summary>
		private readonly string detail;

		public string Detail
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return detail;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DetailedException()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DetailedException(string message)
			: base(message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DetailedException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DetailedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public DetailedException(string message, string detail, Exception innerException)
			: base(message, innerException)
		{
			this.detail = detail;
		}

		/// <summary>
		/// Casts the fetched object to ObjectFactory, which throws InvalidCastException if it is
		/// another type, then returns what that delegate builds. The catch rethrows unchanged.
		/// </summary>
		internal static DetailedException Create(ErrorContext context, string detail, Exception innerException)
		{
			try
			{
				object obj = global::Module1.Invoke.Invoke(3237);
				return ((ObjectFactory)obj)(context, detail, innerException);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Follows the same path with MessageFactory, taking a plain message instead of an
		/// ErrorContext.
		/// </summary>
		internal static DetailedException Create(string message, string detail, Exception innerException)
		{
			try
			{
				object obj = global::Module1.Invoke.Invoke(3238);
				return ((MessageFactory)obj)(message, detail, innerException);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The fetched objects must match these delegate signatures for the casts in Create to
		/// succeed.
		/// </summary>
		private delegate DetailedException ObjectFactory(ErrorContext context, string detail, Exception innerException);

		private delegate DetailedException MessageFactory(string message, string detail, Exception innerException);
	}
}
