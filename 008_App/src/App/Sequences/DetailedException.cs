/*
 * Defines an exception, derived from DispatchException, that carries a detail string alongside its
 * message. The static Create methods do not construct directly: each fetches an object from
 * Module1.Invoke by a numeric key, casts it to a matching factory delegate and calls it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace App.Sequences
{
	[Serializable]
	internal class DetailedException : DispatchException
	{
		/// <summary>
		/// Set only by the (message, detail, innerException) constructor; every other constructor
		/// leaves it null.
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

		/// <summary>
		/// The detail field is not read from info here, so Detail is null after deserialization.
		/// </summary>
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

		internal static DetailedException Create(ErrorContext context, string detail, Exception innerException)
		{
			// The object stored under 1750 must be a ContextFactory, or the cast throws
			// InvalidCastException.
			return ((ContextFactory)(object)Module1.Invoke.Invoke(1750)).Invoke(context, detail, innerException);
		}

		internal static DetailedException Create(string message, string detail, Exception innerException)
		{
			// Same lookup pattern, but the object stored under 1751 must be a MessageFactory.
			return ((MessageFactory)(object)Module1.Invoke.Invoke(1751)).Invoke(message, detail, innerException);
		}

		private delegate DetailedException ContextFactory(ErrorContext context, string detail, Exception innerException);

		private delegate DetailedException MessageFactory(string message, string detail, Exception innerException);
	}
}
